using System.Collections.ObjectModel;

using LanvoRix;  // DisplayAttrType
using FensaTia; // ServiceBaseViewModel, BookMarkGroupViewModel
using FensaTia.Localization;
using JalbeNex;
using DorleZo;    // SelectableItemViewModel<T>

using static LanvoRix.UtilExtensions;

namespace NorveVio;

public partial class QueryFilterBaseDtoViewModel : ServiceBaseViewModel
{
    // 데이터가 변했을때 FilterItem의 Tab 표시를 위함
    List<string> _dataChangedFilterItemNameList = [];

    int _dayRangeMax = 93;
    #region DayRange
    // SelectableDayRangeMax: the copy built is in QueryFilterBaseDtoViewModel.RangeTextAndUseDateFilters.cs
    int _selectableDayRangeMax = int.MaxValue;

    // SelectableDayRangeMaxOrg: the copy built is in QueryFilterBaseDtoViewModel.RangeTextAndUseDateFilters.cs
    int _selectableDayRangeMaxOrg = int.MaxValue;

    // SelectableDayRangeMax2: the copy built is in QueryFilterBaseDtoViewModel.RangeTextAndUseDateFilters.cs
    int _selectableDayRangeMax2 = int.MaxValue;

    // SelectableDayRangeMax2Org: the copy built is in QueryFilterBaseDtoViewModel.RangeTextAndUseDateFilters.cs
    int _selectableDayRangeMax2Org = int.MaxValue;

    // SelectableDayRangeMax3: the copy built is in QueryFilterBaseDtoViewModel.RangeTextAndUseDateFilters.cs
    int _selectableDayRangeMax3 = int.MaxValue;

    // SelectableDayRangeMax3Org: the copy built is in QueryFilterBaseDtoViewModel.RangeTextAndUseDateFilters.cs
    int _selectableDayRangeMax3Org = int.MaxValue;
    #endregion
    int _yearRangeStart = 2010;
    int _yearRangeEnd = 2035;
    #region IntUsage
    // Number: the copy built is in QueryFilterBaseDtoViewModel.RangeTextAndUseDateFilters.cs
    int _number = -1;
    #endregion
    #region StringUsage
    // TextTitle: the copy built is in QueryFilterBaseDtoViewModel.RangeTextAndUseDateFilters.cs
    string _textTitle = "검색 키워드";

    public int Id { get => _id; set => SetProperty(ref _id, value); }
    int _id = -1;

    // Cost: the copy built is in QueryFilterBaseDtoViewModel.RangeTextAndUseDateFilters.cs
    int _cost = -1;

    // AuthorTitle: the copy built is in QueryFilterBaseDtoViewModel.RangeTextAndUseDateFilters.cs
    string _authorTitle = Res.common_Author;

    // AddressTitle: the copy built is in QueryFilterBaseDtoViewModel.RangeTextAndUseDateFilters.cs
    string _addressTitle = Res.common_Address;

    // MemoTitle: the copy built is in QueryFilterBaseDtoViewModel.RangeTextAndUseDateFilters.cs
    string _memoTitle = Res.common_Memo;

    // ReasonTitle: the copy built is in QueryFilterBaseDtoViewModel.RangeTextAndUseDateFilters.cs
    string _reasonTitle = Res.common_Reason;

    // RemarkTitle: the copy built is in QueryFilterBaseDtoViewModel.RangeTextAndUseDateFilters.cs
    string _remarkTitle = Res.common_SignificantIssue;

    // RemarkContentTitle: the copy built is in QueryFilterBaseDtoViewModel.RangeTextAndUseDateFilters.cs
    string _remarkContentTitle = Res.common_SignificantIssueContent;

    // FileNameTitle: the copy built is in QueryFilterBaseDtoViewModel.RangeTextAndUseDateFilters.cs
    string _fileNameTitle = Res.common_FileName;
    #endregion
    #region CheckBox
    // CheckBoxTitle: the copy built is in QueryFilterBaseDtoViewModel.RangeTextAndUseDateFilters.cs
    string _checkBoxTitle = Res.common_Select;

    // CheckBox2Title: the copy built is in QueryFilterBaseDtoViewModel.RangeTextAndUseDateFilters.cs
    string _checkBox2Title = Res.common_Select;
    #endregion
    #region UseDate
    // DateTitle: the copy built is in QueryFilterBaseDtoViewModel.RangeTextAndUseDateFilters.cs
    string _dateTitle = Res.common_QueryPeriod;

    // Date2Title: the copy built is in QueryFilterBaseDtoViewModel.RangeTextAndUseDateFilters.cs
    string _date2Title = Res.common_QueryPeriod;

    // Date3Title: the copy built is in QueryFilterBaseDtoViewModel.RangeTextAndUseDateFilters.cs
    string _date3Title = Res.common_QueryPeriod;

    #region UseDateDefualt
    // UseDateDefualtStartDate1: the copy built is in QueryFilterBaseDtoViewModel.RangeTextAndUseDateFilters.cs
    /// <summary>
    /// These initializers only hold until the constructor overwrites them with the seven-day
    /// defaults.
    /// </summary>
    DateTime _useDateDefualtStartDate1 = DateTime.Now.StartOfDay();

    // UseDateDefualtEndDate1: the copy built is in QueryFilterBaseDtoViewModel.RangeTextAndUseDateFilters.cs
    DateTime _useDateDefualtEndDate1 = DateTime.Now.EndOfDay();

    // UseDateDefualtStartDate2: the copy built is in QueryFilterBaseDtoViewModel.RangeTextAndUseDateFilters.cs
    DateTime _useDateDefualtStartDate2 = DateTime.Now.StartOfDay();

    // UseDateDefualtEndDate2: the copy built is in QueryFilterBaseDtoViewModel.RangeTextAndUseDateFilters.cs
    DateTime _useDateDefualtEndDate2 = DateTime.Now.EndOfDay();

    // UseDateDefualtStartDate3: the copy built is in QueryFilterBaseDtoViewModel.RangeTextAndUseDateFilters.cs
    DateTime _useDateDefualtStartDate3 = DateTime.Now.StartOfDay();

    // UseDateDefualtEndDate3: the copy built is in QueryFilterBaseDtoViewModel.RangeTextAndUseDateFilters.cs
    DateTime _useDateDefualtEndDate3 = DateTime.Now.EndOfDay();
    #endregion

    // UseDate: the copy built is in QueryFilterBaseDtoViewModel.RangeTextAndUseDateFilters.cs
    bool _useDate = true;

    // UseDateVisible: the copy built is in QueryFilterBaseDtoViewModel.RangeTextAndUseDateFilters.cs
    bool _useDateVisible = true;

    // UseDate2: the copy built is in QueryFilterBaseDtoViewModel.RangeTextAndUseDateFilters.cs
    bool _useDate2 = true;

    // UseDate3: the copy built is in QueryFilterBaseDtoViewModel.RangeTextAndUseDateFilters.cs
    bool _useDate3 = true;

    // StartMonth: the copy built is in QueryFilterBaseDtoViewModel.DatePeriodFilters.cs
    int _startMonth = 1;

    // EndMonth: the copy built is in QueryFilterBaseDtoViewModel.DatePeriodFilters.cs
    int _endMonth = 1;

    // StartDay: the copy built is in QueryFilterBaseDtoViewModel.DatePeriodFilters.cs
    int _startDay = 1;

    // EndDay: the copy built is in QueryFilterBaseDtoViewModel.DatePeriodFilters.cs
    int _endDay = 1;

    #region 최근7일Toggle
    // RecentDaysList: the copy built is in QueryFilterBaseDtoViewModel.DatePeriodFilters.cs
    List<bool> _recentDaysList = [];

    // IsDateQueryTypeByDayChecked: the copy built is in QueryFilterBaseDtoViewModel.DatePeriodFilters.cs
    bool _isDateQueryTypeByDayChecked = true;
    #endregion
    #endregion
    #region 비정상Sign
    // AbnormalSignTitle: the copy built is in QueryFilterBaseDtoViewModel.SiteProjectAndCompanyFilters.cs
    string _abnormalSignTitle = Res.common_AbnormalSign;

    // AbnormalSignList: the copy built is in QueryFilterBaseDtoViewModel.SiteProjectAndCompanyFilters.cs
    ObservableCollection<AbnormalUsedType> _abnormalSignList = [];
    #endregion
    #region 프로젝트타입
    // ProjectType: the copy built is in QueryFilterBaseDtoViewModel.SiteProjectAndCompanyFilters.cs
    ProjectType _projectType = ProjectType.전체;
    #endregion
    #region 작업자
    // WorkerTitle: the copy built is in QueryFilterBaseDtoViewModel.SiteProjectAndCompanyFilters.cs
    string _workerTitle = "작업자";
    #endregion
    #region 구축사
    // CompanyTitle: the copy built is in QueryFilterBaseDtoViewModel.SiteProjectAndCompanyFilters.cs
    string _companyTitle = "구축사";

    // CompanyList: the copy built is in QueryFilterBaseDtoViewModel.SiteProjectAndCompanyFilters.cs
    ObservableCollection<TreeViewItemByProjectCompanyInfoViewModel> _companyList = [];

    // SelectedCompanyListDisplayNameList: the copy built is in QueryFilterBaseDtoViewModel.SiteProjectAndCompanyFilters.cs
    List<string> _selectedCompanyListDisplayNameList = [];

    // SelectedCompanyProjectCompanyMapIdList: the copy built is in QueryFilterBaseDtoViewModel.SiteProjectAndCompanyFilters.cs
    IEnumerable<int> _selectedCompanyProjectCompanyMapIdList = [];
    #endregion
    #region 통신구분
    // CommTypeTitle: the copy built is in QueryFilterBaseDtoViewModel.SiteProjectAndCompanyFilters.cs
    string _commTypeTitle = Res.common_CommunicationType;

    public IEnumerable<TreeViewItemByIspCommTypeInfoViewModel> IspCommTypeListSource { get; set; } = [];
    // IspCommTypeList: the copy built is in QueryFilterBaseDtoViewModel.SiteProjectAndCompanyFilters.cs
    ObservableCollection<TreeViewItemByIspCommTypeInfoViewModel> _ispCommTypeList = [];

    // SelectedIspCommTypeListDisplayNameList: the copy built is in QueryFilterBaseDtoViewModel.ProtocolAndBuildStatusFilters.cs
    List<string> _selectedIspCommTypeListDisplayNameList = [];
    #endregion
    #region 프로토콜
    // ProtocolTypeTitle: the copy built is in QueryFilterBaseDtoViewModel.ProtocolAndBuildStatusFilters.cs
    string _protocolTypeTitle = Res.common_Protocol;

    public IEnumerable<TreeViewItemByProtocolTypeInfoViewModel> ProtocolTypeListSource { get; set; } = [];
    // ProtocolTypeList: the copy built is in QueryFilterBaseDtoViewModel.ProtocolAndBuildStatusFilters.cs
    ObservableCollection<TreeViewItemByProtocolTypeInfoViewModel> _protocolTypeList = [];

    // SelectedProtocolTypeListDisplayNameList: the copy built is in QueryFilterBaseDtoViewModel.ProtocolAndBuildStatusFilters.cs
    List<string> _selectedProtocolTypeListDisplayNameList = [];
    #endregion
    #region 구축상태
    // BuildStatusTitle: the copy built is in QueryFilterBaseDtoViewModel.ProtocolAndBuildStatusFilters.cs
    string _buildStatusTitle = Res.common_BuildStatus;

    // BuildStatusList: the copy built is in QueryFilterBaseDtoViewModel.ProtocolAndBuildStatusFilters.cs
    ObservableCollection<SelectableItemViewModel<BuildStatus>> _buildStatusList = [];

    // SelectedBuildStatusListDisplayNameList: the copy built is in QueryFilterBaseDtoViewModel.ProtocolAndBuildStatusFilters.cs
    List<string> _selectedBuildStatusListDisplayNameList = [];
    #endregion
    #region 관리인
    // MeterManTitle: the copy built is in QueryFilterBaseDtoViewModel.ProtocolAndBuildStatusFilters.cs
    string _meterManTitle = Res.common_MeterMan;

    // MeterManList: the copy built is in QueryFilterBaseDtoViewModel.ProtocolAndBuildStatusFilters.cs
    ObservableCollection<MeterManInfoDtoViewModel> _meterManList = [];

    // SelectedMeterManListDisplayNameList: the copy built is in QueryFilterBaseDtoViewModel.MeterManAndDivisionFilters.cs
    List<string> _selectedMeterManListDisplayNameList = [];

    // MeterManByDivisionList: the copy built is in QueryFilterBaseDtoViewModel.MeterManAndDivisionFilters.cs
    ObservableCollection<TreeViewItemByMeterManInfoViewModel> _meterManByDivisionList = [];

    // SelectedMeterManByDivisionListDisplayNameList: the copy built is in QueryFilterBaseDtoViewModel.MeterManAndDivisionFilters.cs
    List<string> _selectedMeterManByDivisionListDisplayNameList = [];
    #endregion
    #region 사업부
    // DivisionTitle: the copy built is in QueryFilterBaseDtoViewModel.MeterManAndDivisionFilters.cs
    string _divisionTitle = Res.common_Division;

    // DivisionList: the copy built is in QueryFilterBaseDtoViewModel.MeterManAndDivisionFilters.cs
    ObservableCollection<TreeViewItemByDivisionInfoViewModel> _divisionList = [];

    // SelectedDivisionListDisplayNameList: the copy built is in QueryFilterBaseDtoViewModel.MeterManAndDivisionFilters.cs
    List<string> _selectedDivisionListDisplayNameList = [];
    #endregion
    #region 지역
    // DistrictTitle: the copy built is in QueryFilterBaseDtoViewModel.MeterManAndDivisionFilters.cs
    string _districtTitle = Res.common_Area;

    public IEnumerable<TreeViewItemByDistrictInfoViewModel> DistrictUpperListByLegalSource { get; set; } = [];
    public IEnumerable<TreeViewItemByDistrictInfoViewModel> DistrictUpperListByAdminSource { get; set; } = [];

    // DistrictUpperList: the copy built is in QueryFilterBaseDtoViewModel.MeterManAndDivisionFilters.cs
    ObservableCollection<TreeViewItemByDistrictInfoViewModel> _districtUpperList = [];

    // SelectedDistrictUpperListDisplayNameList: the copy built is in QueryFilterBaseDtoViewModel.DistrictAndBlockFilters.cs
    List<string> _selectedDistrictUpperListDisplayNameList = [];

    // IsLegalDistrict: the copy built is in QueryFilterBaseDtoViewModel.MeterManAndDivisionFilters.cs
    bool _isLegalDistrict = true;

    // IsLegalDistrictEnabled: the copy built is in QueryFilterBaseDtoViewModel.MeterManAndDivisionFilters.cs
    bool _isLegalDistrictEnabled = true;

    public IEnumerable<TreeViewItemByDistrictInfoViewModel> DistrictLowerListByLegalSource { get; set; } = [];
    public IEnumerable<TreeViewItemByDistrictInfoViewModel> DistrictLowerListByAdminSource { get; set; } = [];

    // DistrictLowerList: the copy built is in QueryFilterBaseDtoViewModel.DistrictAndBlockFilters.cs
    ObservableCollection<TreeViewItemByDistrictInfoViewModel> _districtLowerList = [];

    // SelectedDistrictLowerListDisplayNameList: the copy built is in QueryFilterBaseDtoViewModel.DistrictAndBlockFilters.cs
    List<string> _selectedDistrictLowerListDisplayNameList = [];
    #endregion

    #region 밸럭
    // BlockTitle: the copy built is in QueryFilterBaseDtoViewModel.DistrictAndBlockFilters.cs
    string _blockTitle = Res.common_Block;

    // BlockList: the copy built is in QueryFilterBaseDtoViewModel.DistrictAndBlockFilters.cs
    ObservableCollection<TreeViewItemByBlockInfoViewModel> _blockList = [];

    // SelectedBlockListDisplayNameList: the copy built is in QueryFilterBaseDtoViewModel.DistrictAndBlockFilters.cs
    List<string> _selectedBlockListDisplayNameList = [];

    // SmallBlockTitle: the copy built is in QueryFilterBaseDtoViewModel.DistrictAndBlockFilters.cs
    string _smallBlockTitle = Res.common_SmallBlock;

    // SmallBlockList: the copy built is in QueryFilterBaseDtoViewModel.DistrictAndBlockFilters.cs
    ObservableCollection<TreeViewItemByBlockInfoViewModel> _smallBlockList = [];
    #endregion
    #region 정기일
    // ChargeBaseDayTitle: the copy built is in QueryFilterBaseDtoViewModel.ChargeDayInterestGroupAndProjectFilters.cs
    string _chargeBaseDayTitle = Res.common_RegularDay;

    // ChargeBaseDayRange: the copy built is in QueryFilterBaseDtoViewModel.ChargeDayInterestGroupAndProjectFilters.cs
    /// <summary>
    /// Enumerable.Range(1, 31) yields 1 to 31. The defaults, 1 to 5, lie inside it.
    /// </summary>
    IEnumerable<int> _chargeBaseDayRange = Enumerable.Range(1, 31);

    // ChargeBaseDayStart: the copy built is in QueryFilterBaseDtoViewModel.ChargeDayInterestGroupAndProjectFilters.cs
    int _chargeBaseDayStart = 1;

    // ChargeBaseDayEnd: the copy built is in QueryFilterBaseDtoViewModel.ChargeDayInterestGroupAndProjectFilters.cs
    int _chargeBaseDayEnd = 5;
    #endregion
    #region 계량기구분
    // MeterPeriodTitle: the copy built is in QueryFilterBaseDtoViewModel.ChargeDayInterestGroupAndProjectFilters.cs
    string _meterPeriodTitle = Res.common_MeterPeriod;

    // MeterPeriod: the copy built is in QueryFilterBaseDtoViewModel.ChargeDayInterestGroupAndProjectFilters.cs
    GumchimPeriod _meterPeriod = GumchimPeriod.전체;
    #endregion

    #region 관심그룹
    public string InterestGroupGroupTitle { get => _interestGroupGroupTitle; set => SetProperty(ref _interestGroupGroupTitle, value); }
    string _interestGroupGroupTitle = Res.common_InterestGroup;

    public ObservableCollection<BookMarkGroupViewModel> InterestGroupGroupList { get => _interestGroupGroupList; set => SetProperty(ref _interestGroupGroupList, value); }
    ObservableCollection<BookMarkGroupViewModel> _interestGroupGroupList = [];

    // SelectedInterestGroupListDisplayNameList: the copy built is in QueryFilterBaseDtoViewModel.ChargeDayInterestGroupAndProjectFilters.cs
    List<string> _selectedInterestGroupListDisplayNameList = [];
    #endregion

    #region 단말기 주요이슈 원인자 
    // TargetProjectTitle: the copy built is in QueryFilterBaseDtoViewModel.ChargeDayInterestGroupAndProjectFilters.cs
    string _targetProjectTitle = Res.common_Project;

    // TargetProjectList: the copy built is in QueryFilterBaseDtoViewModel.ChargeDayInterestGroupAndProjectFilters.cs
    ObservableCollection<TreeViewItemByProjectInfoViewModel> _targetProjectList = [];

    // SelectedTargetProjectIdList: the copy built is in QueryFilterBaseDtoViewModel.ChargeDayInterestGroupAndProjectFilters.cs
    /// <summary>
    /// The default is empty, meaning no project ids are selected.
    /// </summary>
    IEnumerable<int> _selectedTargetProjectIdList = []; // 기본값 초기화

    // SelectedTargetProjectListDisplayNameList: the copy built is in QueryFilterBaseDtoViewModel.RemoteUnitFilters.cs
    List<string> _selectedTargetProjectListDisplayNameList = [];
    #endregion

    #region 단말기종류
    // RemoteUnitTypeTitle: the copy built is in QueryFilterBaseDtoViewModel.RemoteUnitFilters.cs
    string _remoteUnitTypeTitle = "단말기 종류";

    // RemoteUnitTypeList: the copy built is in QueryFilterBaseDtoViewModel.RemoteUnitFilters.cs
    ObservableCollection<SelectableItemViewModel<DisplayType>> _remoteUnitTypeList = [];

    // SelectedRemoteUnitTypeListDisplayNameList: the copy built is in QueryFilterBaseDtoViewModel.RemoteUnitFilters.cs
    List<string> _selectedRemoteUnitTypeListDisplayNameList = [];
    #endregion
    #region 단말기 Unique ID
    // RemoteUnitUniqueIdTypeList: the copy built is in QueryFilterBaseDtoViewModel.RemoteUnitFilters.cs
    IEnumerable<RemoteUnitUniqueIdType> _remoteUnitUniqueIdTypeList = [];

    RemoteUnitUniqueIdType _selectedRemoteUnitUniqueIdType = RemoteUnitUniqueIdType.NONE;

    string FinalRemoteUnitUniqueIdItemName { get; set; } = string.Empty;
    #endregion
    #region 단말기 작업자
    // RemoteUnitWorkerTitle: the copy built is in QueryFilterBaseDtoViewModel.RemoteUnitFilters.cs
    string _remoteUnitWorkerTitle = Res.common_Worker;

    public IEnumerable<TreeViewItemByUserInfoViewModel> RemoteUnitWorkerListSource { get; set; } = [];

    // RemoteUnitWorkerList: the copy built is in QueryFilterBaseDtoViewModel.RemoteUnitFilters.cs
    ObservableCollection<TreeViewItemByUserInfoViewModel> _remoteUnitWorkerList = [];

    // SelectedRemoteUnitWorkerListDisplayNameList: the copy built is in QueryFilterBaseDtoViewModel.RemoteUnitFilters.cs
    List<string> _selectedRemoteUnitWorkerListDisplayNameList = [];
    #endregion
    #region 단말기 장소구분
    public IEnumerable<CommonCodeInfoDtoViewModel> RemoteUnitRemarkTypeListSource { get; set; } = [];

    // RemoteUnitRemarkTypeList: the copy built is in QueryFilterBaseDtoViewModel.RemoteUnitFilters.cs
    ObservableCollection<CommonCodeInfoDtoViewModel> _remoteUnitRemarkTypeList = [];

    // SelectedRemoteUnitRemarkTypeListDisplayNameList: the copy built is in QueryFilterBaseDtoViewModel.RemoteUnitStatusAndSuyonggaFilters.cs
    List<string> _selectedRemoteUnitRemarkTypeListDisplayNameList = [];
    #endregion
    #region 단말기 수신실패기간
    // RemoteUnitReceiveFailDurationList: the copy built is in QueryFilterBaseDtoViewModel.RemoteUnitStatusAndSuyonggaFilters.cs
    /// <summary>
    /// The default of 3 must remain one of these entries for the selector to show it.
    /// </summary>
    IEnumerable<int> _remoteUnitReceiveFailDurationList = [1, 2, 3, 4, 5, 6];

    // SelectedRemoteUnitReceiveFailDuration: the copy built is in QueryFilterBaseDtoViewModel.RemoteUnitStatusAndSuyonggaFilters.cs
    int _selectedRemoteUnitReceiveFailDuration = 3;
    #endregion
    #region 단말기 교과시점기간
    // RemoteUnitExpirationTypeList: the copy built is in QueryFilterBaseDtoViewModel.RemoteUnitStatusAndSuyonggaFilters.cs
    /// <summary>
    /// The list runs from high to low, with -1 as the last entry. The default of 12 must stay in
    /// the list.
    /// </summary>
    IEnumerable<int> _remoteUnitExpirationTypeList = [24, 18, 12, 6, 3, -1];

    // SelectedRemoteUnitExpirationType: the copy built is in QueryFilterBaseDtoViewModel.RemoteUnitStatusAndSuyonggaFilters.cs
    int _selectedRemoteUnitExpirationType = 12;
    #endregion
    #region 통신요금제
    public IEnumerable<CommChargeInfoDtoViewModel> CommChargeInfoListSource { get; set; } = [];

    // CommChargeInfoList: the copy built is in QueryFilterBaseDtoViewModel.RemoteUnitStatusAndSuyonggaFilters.cs
    ObservableCollection<CommChargeInfoDtoViewModel> _commChargeInfoList = [];

    #endregion
    #region 단말기 자산 
    // RmAssetDateTypeList: the copy built is in QueryFilterBaseDtoViewModel.RemoteUnitStatusAndSuyonggaFilters.cs
    IEnumerable<RmAssetDateType> _rmAssetDateTypeList = [];

    // RmAssetItemTypeList: the copy built is in QueryFilterBaseDtoViewModel.RemoteUnitStatusAndSuyonggaFilters.cs
    IEnumerable<RmAssetItemType> _rmAssetItemTypeList = [];

    // DefectExpirationDateTypeList: the copy built is in QueryFilterBaseDtoViewModel.RemoteUnitStatusAndSuyonggaFilters.cs
    IEnumerable<RmDefectExpirationFilterType> _defectExpirationDateTypeList = [];
    #endregion

    #region 수용가검색타입
    // SuyonggaSearchType: the copy built is in QueryFilterBaseDtoViewModel.RemoteUnitStatusAndSuyonggaFilters.cs
    SuyonggaSearchType _suyonggaSearchType = SuyonggaSearchType.SUY_PK_2;

    // SiGunGuTitle: the copy built is in QueryFilterBaseDtoViewModel.RemoteUnitStatusAndSuyonggaFilters.cs
    string _siGunGuTitle = Res.common_SiGunGu;

    // SiGunGuList: the copy built is in QueryFilterBaseDtoViewModel.RemoteUnitStatusAndSuyonggaFilters.cs
    ObservableCollection<CommonCodeInfoDtoViewModel> _siGunGuList = [];

    // SuyonggaCustomerNumberTitle: the copy built is in QueryFilterBaseDtoViewModel.RemoteUnitStatusAndSuyonggaFilters.cs
    string _suyonggaCustomerNumberTitle = Res.common_CustomerNumber;

    // SuyonggaCustomerNumberFormat: the copy built is in QueryFilterBaseDtoViewModel.RemoteUnitStatusAndSuyonggaFilters.cs
    string _suyonggaCustomerNumberFormat = "AAA-AAAAAA";

    // SuyonggaManagementNumberTitle: the copy built is in QueryFilterBaseDtoViewModel.RemoteUnitStatusAndSuyonggaFilters.cs
    string _suyonggaManagementNumberTitle = Res.common_SuyonggaNumber;

    // SuyonggaThingNumberTitle: the copy built is in QueryFilterBaseDtoViewModel.RemoteUnitStatusAndSuyonggaFilters.cs
    string _suyonggaThingNumberTitle = Res.common_ThingNumber;

    // SuyonggaManagementNumberFormat: the copy built is in QueryFilterBaseDtoViewModel.RemoteUnitStatusAndSuyonggaFilters.cs
    string _suyonggaManagementNumberFormat = "AA-AAAAA-AAA-AAA-AAAA-AA-A";

    // SuyonggaNameTitle: the copy built is in QueryFilterBaseDtoViewModel.RemoteUnitStatusAndSuyonggaFilters.cs
    string _suyonggaNameTitle = Res.common_SuyonggaName;

    // BunGuTitle: the copy built is in QueryFilterBaseDtoViewModel.RemoteUnitStatusAndSuyonggaFilters.cs
    string _bunGuTitle = "분구";

    // MeterUnitNumberTitle: the copy built is in QueryFilterBaseDtoViewModel.RemoteUnitStatusAndSuyonggaFilters.cs
    string _meterUnitNumberTitle = Res.common_MeterUnitNumber;

    // MeterUnitTypeTitle: the copy built is in QueryFilterBaseDtoViewModel.RemoteUnitStatusAndSuyonggaFilters.cs
    string _meterUnitTypeTitle = Res.common_MeterUnitType;

    // MeterUnitTypeList: the copy built is in QueryFilterBaseDtoViewModel.RemoteUnitStatusAndSuyonggaFilters.cs
    ObservableCollection<CommonCodeInfoDtoViewModel> _meterUnitTypeList = [];

    // SelectedMeterUnitTypeListDisplayNameList: the copy built is in QueryFilterBaseDtoViewModel.MeterCategoryCaliberAndFaucetFilters.cs
    List<string> _selectedMeterUnitTypeListDisplayNameList = [];

    // MeterCategoryTitle: the copy built is in QueryFilterBaseDtoViewModel.MeterCategoryCaliberAndFaucetFilters.cs
    string _meterCategoryTitle = Res.common_MeterUnitCategory;

    public ObservableCollection<CommonCodeInfoDtoViewModel> MeterCategoryTypeList { get => _meterCategoryTypeList; set => SetProperty(ref _meterCategoryTypeList, value); }
    ObservableCollection<CommonCodeInfoDtoViewModel> _meterCategoryTypeList = [];

    // SelectedMeterCategoryListDisplayNameList: the copy built is in QueryFilterBaseDtoViewModel.MeterCategoryCaliberAndFaucetFilters.cs
    List<string> _selectedMeterCategoryListDisplayNameList = [];

    // CaliberTypeTitle: the copy built is in QueryFilterBaseDtoViewModel.MeterCategoryCaliberAndFaucetFilters.cs
    string _caliberTypeTitle = Res.common_Caliber;

    // CaliberTypeList: the copy built is in QueryFilterBaseDtoViewModel.MeterCategoryCaliberAndFaucetFilters.cs
    ObservableCollection<MeterCaliberInfoDtoViewModel> _caliberTypeList = [];

    // SelectedCaliberTypeListDisplayNameList: the copy built is in QueryFilterBaseDtoViewModel.MeterCategoryCaliberAndFaucetFilters.cs
    List<string> _selectedCaliberTypeListDisplayNameList = [];

    // FaucetStatusTitle: the copy built is in QueryFilterBaseDtoViewModel.MeterCategoryCaliberAndFaucetFilters.cs
    string _faucetStatusTitle = Res.common_ControlCode;

    // FaucetStatusList: the copy built is in QueryFilterBaseDtoViewModel.MeterCategoryCaliberAndFaucetFilters.cs
    ObservableCollection<CommonCodeInfoDtoViewModel> _faucetStatusList = [];

    // SelectedFaucetStatusListDisplayNameList: the copy built is in QueryFilterBaseDtoViewModel.MeterCategoryCaliberAndFaucetFilters.cs
    List<string> _selectedFaucetStatusListDisplayNameList = [];

    // BusinessSectorTitle: the copy built is in QueryFilterBaseDtoViewModel.BusinessSectorAndMeterUnitFilters.cs
    string _businessSectorTitle = Res.common_BusinessSector;

    // BusinessSectorList: the copy built is in QueryFilterBaseDtoViewModel.BusinessSectorAndMeterUnitFilters.cs
    ObservableCollection<CommonCodeInfoDtoViewModel> _businessSectorList = [];

    // SelectedBusinessSectorListDisplayNameList: the copy built is in QueryFilterBaseDtoViewModel.BusinessSectorAndMeterUnitFilters.cs
    List<string> _selectedBusinessSectorListDisplayNameList = [];

    // MeterUnitCompanyTitle: the copy built is in QueryFilterBaseDtoViewModel.BusinessSectorAndMeterUnitFilters.cs
    string _meterUnitCompanyTitle = Res.common_Manufacturer;

    // MeterUnitCompanyList: the copy built is in QueryFilterBaseDtoViewModel.BusinessSectorAndMeterUnitFilters.cs
    ObservableCollection<MeterUnitModelInfoDtoViewModel> _meterUnitCompanyList = [];

    // SelectedMeterUnitCompanyListDisplayNameList: the copy built is in QueryFilterBaseDtoViewModel.BusinessSectorAndMeterUnitFilters.cs
    List<string> _selectedMeterUnitCompanyListDisplayNameList = [];

    // MeterUnitGumchimFailDurationList: the copy built is in QueryFilterBaseDtoViewModel.BusinessSectorAndMeterUnitFilters.cs
    /// <summary>
    /// The default of 1 is the first entry.
    /// </summary>
    IEnumerable<int> _meterUnitGumchimFailDurationList = [1, 2, 3, 4, 5, 6, 9, 12];

    // SelectedMeterUnitGumchimFailDuration: the copy built is in QueryFilterBaseDtoViewModel.BusinessSectorAndMeterUnitFilters.cs
    int _selectedMeterUnitGumchimFailDuration = 1;


    #region 수용가 작업자

    public IEnumerable<TreeViewItemByUserInfoViewModel> MeterUnitWorkerListSource { get; set; } = [];

    // MeterUnitWorkerList: the copy built is in QueryFilterBaseDtoViewModel.BusinessSectorAndMeterUnitFilters.cs
    ObservableCollection<TreeViewItemByUserInfoViewModel> _meterUnitWorkerList = [];

    // SelectedMeterUnitWorkerListDisplayNameList: the copy built is in QueryFilterBaseDtoViewModel.BusinessSectorAndMeterUnitFilters.cs
    List<string> _selectedMeterUnitWorkerListDisplayNameList = [];
    #endregion
    #endregion
    #region 공사요청

    #region 산출불가
    // CalculationUnavailableTitle: the copy built is in QueryFilterBaseDtoViewModel.UsageRequestAndStatusFilters.cs
    // _calculationUnavailableTitle: the copy built is in QueryFilterBaseDtoViewModel.UsageRequestAndStatusFilters.cs
    #endregion
    #region 요청결과
    // RequestResultTitle: the copy built is in QueryFilterBaseDtoViewModel.UsageRequestAndStatusFilters.cs
    // _requestResultTitle: the copy built is in QueryFilterBaseDtoViewModel.UsageRequestAndStatusFilters.cs

    // RequestResultList: the copy built is in QueryFilterBaseDtoViewModel.UsageRequestAndStatusFilters.cs
    // _requestResultList: the copy built is in QueryFilterBaseDtoViewModel.UsageRequestAndStatusFilters.cs
    #endregion
    #region 요청구분
    // RequestTypeTitle: the copy built is in QueryFilterBaseDtoViewModel.UsageRequestAndStatusFilters.cs
    // _requestTypeTitle: the copy built is in QueryFilterBaseDtoViewModel.UsageRequestAndStatusFilters.cs

    // RequestTypeList: the copy built is in QueryFilterBaseDtoViewModel.UsageRequestAndStatusFilters.cs
    // _requestTypeList: the copy built is in QueryFilterBaseDtoViewModel.UsageRequestAndStatusFilters.cs
    #endregion
    #region 분류
    // RequestDateTypeTitle: the copy built is in QueryFilterBaseDtoViewModel.UsageRequestAndStatusFilters.cs
    // _requestDateTypeTitle: the copy built is in QueryFilterBaseDtoViewModel.UsageRequestAndStatusFilters.cs

    // RequestDateTypeList: the copy built is in QueryFilterBaseDtoViewModel.UsageRequestAndStatusFilters.cs
    // _requestDateTypeList: the copy built is in QueryFilterBaseDtoViewModel.UsageRequestAndStatusFilters.cs
    #endregion
    #region 요청인
    // RequesterTitle: the copy built is in QueryFilterBaseDtoViewModel.UsageRequestAndStatusFilters.cs
    // _requesterTitle: the copy built is in QueryFilterBaseDtoViewModel.UsageRequestAndStatusFilters.cs
    #endregion
    #region 요청기관
    // RequesterOrganizationTitle: the copy built is in QueryFilterBaseDtoViewModel.UsageRequestAndStatusFilters.cs
    // _requesterOrganizationTitle: the copy built is in QueryFilterBaseDtoViewModel.UsageRequestAndStatusFilters.cs
    #endregion
    #region 요청사유
    // RequestReasonTitle: the copy built is in QueryFilterBaseDtoViewModel.UsageRequestAndStatusFilters.cs
    // _requestReasonTitle: the copy built is in QueryFilterBaseDtoViewModel.UsageRequestAndStatusFilters.cs
    #endregion
    #region 반려사유
    // RejectReasonTitle: the copy built is in QueryFilterBaseDtoViewModel.UsageRequestAndStatusFilters.cs
    // _rejectReasonTitle: the copy built is in QueryFilterBaseDtoViewModel.UsageRequestAndStatusFilters.cs
    #endregion
    #region 요청진행상태
    // RequestProgressStatusTitle: the copy built is in QueryFilterBaseDtoViewModel.UsageRequestAndStatusFilters.cs
    // _requestProgressStatusTitle: the copy built is in QueryFilterBaseDtoViewModel.UsageRequestAndStatusFilters.cs
    #endregion
    #endregion
    #region 미통신
    // LastDateTimeTypeList: the copy built is in QueryFilterBaseDtoViewModel.UsageRequestAndStatusFilters.cs
    // _lastDateTimeTypeList: the copy built is in QueryFilterBaseDtoViewModel.UsageRequestAndStatusFilters.cs

    // LastDateTimeType: the copy built is in QueryFilterBaseDtoViewModel.UsageRequestAndStatusFilters.cs
    // _lastDateTimeType: the copy built is in QueryFilterBaseDtoViewModel.UsageRequestAndStatusFilters.cs

    // TimeBasedTypeList: the copy built is in QueryFilterBaseDtoViewModel.UsageRequestAndStatusFilters.cs
    // _timeBasedTypeList: the copy built is in QueryFilterBaseDtoViewModel.UsageRequestAndStatusFilters.cs

    // FaucetByCommTestResultTypeList: the copy built is in QueryFilterBaseDtoViewModel.UsageRequestAndStatusFilters.cs
    // _faucetByCommTestResultTypeList: the copy built is in QueryFilterBaseDtoViewModel.UsageRequestAndStatusFilters.cs

    // FaucetByCommTestResultTypeDayCount: the copy built is in QueryFilterBaseDtoViewModel.UsageRequestAndStatusFilters.cs
    // _faucetByCommTestResultTypeDayCount: the copy built is in QueryFilterBaseDtoViewModel.UsageRequestAndStatusFilters.cs

    // FaucetByCommTestResultTypeDayMaxCount: the copy built is in QueryFilterBaseDtoViewModel.UsageRequestAndStatusFilters.cs
    // _faucetByCommTestResultTypeDayMaxCount: the copy built is in QueryFilterBaseDtoViewModel.UsageRequestAndStatusFilters.cs

    // FaucetByCommTestResultTypeDayMinCount: the copy built is in QueryFilterBaseDtoViewModel.UsageRequestAndStatusFilters.cs
    // _faucetByCommTestResultTypeDayMinCount: the copy built is in QueryFilterBaseDtoViewModel.UsageRequestAndStatusFilters.cs

    #endregion
    #region 망문자
    #region 발송결과
    // SnsNotiSendResultTitle: the copy built is in QueryFilterBaseDtoViewModel.UsageRequestAndStatusFilters.cs
    // _snsNotiSendResultTitle: the copy built is in QueryFilterBaseDtoViewModel.UsageRequestAndStatusFilters.cs

    // SnsNotiSendResultList: the copy built is in QueryFilterBaseDtoViewModel.UsageRequestAndStatusFilters.cs
    // _snsNotiSendResultList: the copy built is in QueryFilterBaseDtoViewModel.UsageRequestAndStatusFilters.cs

    // SnsNotiSendResult: the copy built is in QueryFilterBaseDtoViewModel.UsageRequestAndStatusFilters.cs
    // _snsNotiSendResult: the copy built is in QueryFilterBaseDtoViewModel.UsageRequestAndStatusFilters.cs

    // IsSnsNotiSendResultVisible: the copy built is in QueryFilterBaseDtoViewModel.UsageRequestAndStatusFilters.cs
    // _isSnsNotiSendResultVisible: the copy built is in QueryFilterBaseDtoViewModel.UsageRequestAndStatusFilters.cs
    #endregion
    #endregion
    #region AMI데이터동기화
    // CommonCompanyList: the copy built is in QueryFilterBaseDtoViewModel.UsageRequestAndStatusFilters.cs
    // _commonCompanyList: the copy built is in QueryFilterBaseDtoViewModel.UsageRequestAndStatusFilters.cs
    #endregion
    #region 처리내역
    #region 관리구분
    // ManagementTypeTitle: the copy built is in QueryFilterBaseDtoViewModel.ManagementAsAndWorkFilters.cs
    string _managementTypeTitle = "관리구분";

    // ManagementTypeList: the copy built is in QueryFilterBaseDtoViewModel.ManagementAsAndWorkFilters.cs
    ObservableCollection<SelectableItemViewModel<MngType>> _managementTypeList = [];

    // SelectedManagementTypeListDisplayNameList: the copy built is in QueryFilterBaseDtoViewModel.ManagementAsAndWorkFilters.cs
    List<string> _selectedManagementTypeListDisplayNameList = [];
    #endregion
    #region 처리결과
    // ProcessResultTitle: the copy built is in QueryFilterBaseDtoViewModel.ManagementAsAndWorkFilters.cs
    string _processResultTitle = Res.common_ProcessResult;

    // ProcessResultList: the copy built is in QueryFilterBaseDtoViewModel.ManagementAsAndWorkFilters.cs
    List<MngRst> _processResultList = [];

    // ProcessResult: the copy built is in QueryFilterBaseDtoViewModel.ManagementAsAndWorkFilters.cs
    MngRst _processResult = MngRst.전체;
    #endregion
    #endregion
    #region AS요청
    #region 분류
    // ASRequestDateTypeList: the copy built is in QueryFilterBaseDtoViewModel.ManagementAsAndWorkFilters.cs
    ObservableCollection<SelectableItemViewModel<AsReqDateType>> _aSRequestDateTypeList = [];
    #endregion
    #region 요청등록타입
    // RequestResponseRegisterTypeList: the copy built is in QueryFilterBaseDtoViewModel.ManagementAsAndWorkFilters.cs
    IEnumerable<BoardDmlType> _requestResponseRegisterTypeList = [];
    #endregion
    #region 요청타입
    // ASRequestTypeTitle: the copy built is in QueryFilterBaseDtoViewModel.ManagementAsAndWorkFilters.cs
    string _aSRequestTypeTitle = "AS요청타입";

    // ASRequestTypeList: the copy built is in QueryFilterBaseDtoViewModel.ManagementAsAndWorkFilters.cs
    ObservableCollection<SelectableItemViewModel<AsType>> _aSRequestTypeList = [];

    // SelectedASRequestTypeListDisplayNameList: the copy built is in QueryFilterBaseDtoViewModel.ManagementAsAndWorkFilters.cs
    List<string> _selectedASRequestTypeListDisplayNameList = [];
    #endregion
    #region 처리결과
    // ASProcessResultList: the copy built is in QueryFilterBaseDtoViewModel.ManagementAsAndWorkFilters.cs
    List<AsStatus> _aSProcessResultList = [];

    // ASProcessResult: the copy built is in QueryFilterBaseDtoViewModel.ManagementAsAndWorkFilters.cs
    AsStatus _aSProcessResult = AsStatus.전체;
    #endregion
    #endregion
    #region 작업
    #region 기간
    // WorkRequestDateTypeList: the copy built is in QueryFilterBaseDtoViewModel.ManagementAsAndWorkFilters.cs
    ObservableCollection<SelectableItemViewModel<WorkReqDateType>> _workRequestDateTypeList = [];
    #endregion
    #region 요청타입
    // WorkRequestTypeList: the copy built is in QueryFilterBaseDtoViewModel.ManagementAsAndWorkFilters.cs
    ObservableCollection<SelectableItemViewModel<WorkItemType>> _workRequestTypeList = [];
    #endregion
    #region 처리결과
    // WorkProcessResultList: the copy built is in QueryFilterBaseDtoViewModel.ManagementAsAndWorkFilters.cs
    List<WorkStatus> _workProcessResultList = [];

    // WorkProcessResult: the copy built is in QueryFilterBaseDtoViewModel.ManagementAsAndWorkFilters.cs
    WorkStatus _workProcessResult = WorkStatus.NONE;
    #endregion
    #endregion
    #region 민원
    #region 민원구분
    // ComplaintManagementTypeList: the copy built is in QueryFilterBaseDtoViewModel.ManagementAsAndWorkFilters.cs
    ObservableCollection<SelectableItemViewModel<ComplaintItemType>> _complaintManagementTypeList = [];
    #endregion
    #region 처리결과
    // ComplaintProcessResultList: the copy built is in QueryFilterBaseDtoViewModel.WorkFiltersAndLifecycle.cs
    List<ComplaintStatus> _complaintProcessResultList = [];

    // ComplaintProcessResult: the copy built is in QueryFilterBaseDtoViewModel.WorkFiltersAndLifecycle.cs
    ComplaintStatus _complaintProcessResult = ComplaintStatus.NONE;
    #endregion
    #endregion
    #region 일괄사진 저장타입
    // SuyonggaPhotoSaveTypeTitle: the copy built is in QueryFilterBaseDtoViewModel.WorkFiltersAndLifecycle.cs
    string _suyonggaPhotoSaveTypeTitle = "저장여부";

    // SuyonggaPhotoSaveTypeSelected: the copy built is in QueryFilterBaseDtoViewModel.WorkFiltersAndLifecycle.cs
    ImgOutStatus _suyonggaPhotoSaveTypeSelected = ImgOutStatus.NONE;
    #endregion
    #region 사진대지 검색타입
    // PhotoListExportTypeTitle: the copy built is in QueryFilterBaseDtoViewModel.WorkFiltersAndLifecycle.cs
    string _photoListExportTypeTitle = "사진대지";

    // PhotoListExportTypeSelected: the copy built is in QueryFilterBaseDtoViewModel.WorkFiltersAndLifecycle.cs
    ImgOutStatus _photoListExportTypeSelected = ImgOutStatus.NONE;
    #endregion

    #region 단말인 경우
    // DeviceAlarmStatusList: the copy built is in QueryFilterBaseDtoViewModel.WorkFiltersAndLifecycle.cs
    IEnumerable<DeviceAlarmStatus> _deviceAlarmStatusList = [];

    // SelectedDeviceAlarmStatus: the copy built is in QueryFilterBaseDtoViewModel.WorkFiltersAndLifecycle.cs
    DeviceAlarmStatus _selectedDeviceAlarmStatus = DeviceAlarmStatus.전체;

    // WorkTypeTitle: the copy built is in QueryFilterBaseDtoViewModel.WorkFiltersAndLifecycle.cs
    string _workTypeTitle = Res.common_WorkType;
    #endregion
    #region 계량기 작업유무
    // MeterStatusList: the copy built is in QueryFilterBaseDtoViewModel.WorkFiltersAndLifecycle.cs
    /// <summary>
    /// All MeterStatus values are listed, ALL included, in enum order.
    /// </summary>
    IEnumerable<MeterStatus> _meterStatusList = Enum.GetValues<MeterStatus>();

    // SelectedMeterStatus: the copy built is in QueryFilterBaseDtoViewModel.WorkFiltersAndLifecycle.cs
    MeterStatus _selectedMeterStatus = MeterStatus.전체;

    // DeliveryTypes: the copy built is in QueryFilterBaseDtoViewModel.WorkFiltersAndLifecycle.cs
    /// <summary>
    /// The listing order is descending. The selected DEFAULT is set on its own line, not taken from
    /// the list.
    /// </summary>
    IEnumerable<DeliveryMethod> _deliveryTypes = Enum.GetValues<DeliveryMethod>().OrderDescending();

    // SelectedDeliveryType: the copy built is in QueryFilterBaseDtoViewModel.WorkFiltersAndLifecycle.cs
    DeliveryMethod _selectedDeliveryType = DeliveryMethod.전체;
    #endregion

    // WorkReasonByRemoteUnitList: the copy built is in QueryFilterBaseDtoViewModel.WorkFiltersAndLifecycle.cs
    ObservableCollection<CommonCodeInfoDtoViewModel> _workReasonByRemoteUnitList = [];

    // WorkReasonByMeterUnitList: the copy built is in QueryFilterBaseDtoViewModel.WorkFiltersAndLifecycle.cs
    ObservableCollection<CommonCodeInfoDtoViewModel> _workReasonByMeterUnitList = [];

    /// <summary>
    /// Builds the filter defaults. Every list gets its options, and most get a first choice. All
    /// date ranges are taken from one "now" so they agree with each other. The default end
    /// arguments mostly lose out. IsYearRangeEndThisYear is true by default, so yearRangeEnd only
    /// counts when the caller passes false.
    /// </summary>
    public QueryFilterBaseDtoViewModel(
        int yearRangeStart = 2020,
        int yearRangeEnd = 2035,
        int monthRangeStart = 1,
        int monthRangeEnd = 12,
        bool IsYearRangeEndThisYear = true,
        ViewModelBase parentViewModel = null) : base(parentViewModel)
    {
        WhoAmI = "조회필터기본 DTO  VM";

        #region 날짜설정
        // A single snapshot taken at the start of today. Without it, the three date groups could
        // fall on different days if the constructor ran across midnight. The field initializers
        // above read DateTime.Now on their own, and the values set below replace them.
        DateTime now_ = DateTime.Now.StartOfDay();
        // When the flag is true, the current year wins over yearRangeEnd. With the defaults, a run
        // in a year before 2035 ends the range at that year, not at 2035.
        YearRangeEnd = IsYearRangeEndThisYear ? now_.Year : yearRangeEnd;
        YearRangeStart = yearRangeStart;
        // Enumerable.Range throws on a negative count, so the count is clamped to zero. For 1..12
        // the count is 12 - 1 + 1 = 12, giving months 1 to 12. For start 5 and end 3 the count is
        // 0 and the list is empty, with no exception.
        StartMonthRange = Enumerable.Range(monthRangeStart, Math.Max(0, monthRangeEnd - monthRangeStart + 1));
        EndMonthRange = Enumerable.Range(monthRangeStart, Math.Max(0, monthRangeEnd - monthRangeStart + 1));

        // Both months start at monthRangeStart, the first entry of each month list. This holds
        // even when the month list is empty.
        StartMonth = monthRangeStart;
        EndMonth = monthRangeStart;

        // Each selectable window opens on 1 January of YearRangeStart and closes at the end of
        // today. The constructor default is 2020, not the 2010 in the field above.
        DateTimeRangeStart = new DateTime(YearRangeStart, 1, 1);
        DateTimeRangeEnd = now_.EndOfDay();
        // Today at 00:00 minus six days, through the end of today, covers seven calendar days. If
        // today is the 15th, the period runs from the 9th at 00:00 to the end of the 15th.
        InitDateTimeStart = now_.AddDays(-6);
        InitDateTimeEnd = now_.EndOfDay();

        // The second and third groups get a 90-day limit, with the Org copy holding the same
        // value. The first group's limits are not set here, so they keep int.MaxValue from their
        // field initializers.
        SelectableDayRangeMax2Org = SelectableDayRangeMax2 = 90;

        DateTimeRangeStart2 = new DateTime(YearRangeStart, 1, 1);
        DateTimeRangeEnd2 = now_.EndOfDay();

        SelectableDayRangeMax3Org = SelectableDayRangeMax3 = 90;

        DateTimeRangeStart3 = new DateTime(YearRangeStart, 1, 1);
        DateTimeRangeEnd3 = now_.EndOfDay();

        // All three groups start from the same seven-day default.
        StartDate = InitDateTimeStart;
        EndDate = InitDateTimeEnd;

        StartDate2 = InitDateTimeStart;
        EndDate2 = InitDateTimeEnd;

        StartDate3 = InitDateTimeStart;
        EndDate3 = InitDateTimeEnd;

        // These defaults must be captured after StartDate..EndDate3 are assigned. Moved above that
        // block, they would keep the initializer values of today only.
        UseDateDefualtStartDate1 = StartDate;
        UseDateDefualtEndDate1 = EndDate;
        UseDateDefualtStartDate2 = StartDate2;
        UseDateDefualtEndDate2 = EndDate2;
        UseDateDefualtStartDate3 = StartDate3;
        UseDateDefualtEndDate3 = EndDate3;

        ComparePeriodTypeList = Enum.GetValues<QueryFilterDateTimeWithPeriod>();
        #endregion

        // Every BuildStatus value is offered in ascending order, none selected. The first one
        // becomes the current choice. FirstOrDefault gives null only if the enum had no values.
        IEnumerable<SelectableItemViewModel<BuildStatus>> buildStatusItems =
            [.. Enum.GetValues<BuildStatus>().Order().Select(i =>
             new SelectableItemViewModel<BuildStatus>
                 (i.GetDisplayAttributeInfo(DisplayAttrType.NAME), false, i))];
        BuildStatusList.AddRange(buildStatusItems);
        SelectedBuildStatus = BuildStatusList.FirstOrDefault();

        MeterPeriodList = Enum.GetValues<GumchimPeriod>();

        IEnumerable<SelectableItemViewModel<DisplayType>> remoteUnitTypeItems =
            [.. Enum.GetValues<DisplayType>().Where(i => i != DisplayType.NONE).OrderDescending().Select(i =>
                new SelectableItemViewModel<DisplayType>
                    (i.GetDisplayAttributeInfo(DisplayAttrType.NAME), false, i))];
        RemoteUnitTypeList.AddRange(remoteUnitTypeItems);
        SelectedRemoteUnitType = RemoteUnitTypeList.FirstOrDefault();

        RemoteUnitPeriodFilterTypeList = Enum.GetValues<RmPeriodFilterType>();
        // Every RemoteUnitUniqueIdType value is listed, in ascending order.
        RemoteUnitUniqueIdTypeList = Enum.GetValues<RemoteUnitUniqueIdType>().Order();

        IEnumerable<SelectableItemViewModel<MngType>> managementTypeItems =
            [.. Enum.GetValues<MngType>().Where(i => i != MngType.NONE && i != MngType.전체).OrderBy(i => i.GetDisplayAttributeInfo(DisplayAttrType.NAME)).Select(i =>
                new SelectableItemViewModel<MngType>
                    (i.GetDisplayAttributeInfo(DisplayAttrType.NAME), false, i))];
        // A new collection with IGNORED as its only item. The sorted rest are appended after it.
        // This keeps IGNORED first no matter how the titles sort.
        ManagementTypeList = [new SelectableItemViewModel<MngType>(MngType.전체.GetDisplayAttributeInfo(DisplayAttrType.NAME), false, MngType.전체)];
        ManagementTypeList.AddRange(managementTypeItems);
        // First() cannot throw, because IGNORED is always in the list.
        SelectedManagementType = ManagementTypeList.First();

        // NULL comes first in the fixed order, ahead of Reject and Accept.
        ProcessResultList = [MngRst.전체, MngRst.작업불가, MngRst.완료];

        #region AS정보
        RequestResponseRegisterTypeList = Enum.GetValues<BoardDmlType>();

        IEnumerable<SelectableItemViewModel<AsReqDateType>> asRequestDateTypeItems =
            [.. Enum.GetValues<AsReqDateType>().Where(i => i != AsReqDateType.NONE).Order().Select(i =>
                new SelectableItemViewModel<AsReqDateType>(i.GetDisplayAttributeInfo(DisplayAttrType.NAME), false, i))];
        // Each list is replaced with a fresh collection before filling. Items from an earlier
        // assignment therefore do not carry over.
        ASRequestDateTypeList = [];
        ASRequestDateTypeList.AddRange(asRequestDateTypeItems);
        SelectedASRequestDateType = ASRequestDateTypeList.FirstOrDefault();

        IEnumerable<SelectableItemViewModel<AsType>> asRequestTypeItems =
            [.. new List<AsType> { AsType.NONE, AsType.수신실패, AsType.검침실패, AsType.기타 }.Select(i =>
                new SelectableItemViewModel<AsType>(i.GetDisplayAttributeInfo(DisplayAttrType.NAME), false, i))];
        ASRequestTypeList = [];
        ASRequestTypeList.AddRange(asRequestTypeItems);
        SelectedASRequestType = ASRequestTypeList.FirstOrDefault();

        // Fixed order with NULL first. The same pattern is used for work and complaint results
        // below.
        ASProcessResultList = [AsStatus.전체, AsStatus.대기, AsStatus.처리중, AsStatus.완료, AsStatus.처리불가];
        #endregion
        #region 작업완료
        IEnumerable<SelectableItemViewModel<WorkReqDateType>> workRequestDateTypeItems =
            [.. Enum.GetValues<WorkReqDateType>().Where(i => i != WorkReqDateType.NONE).Order().Select(i =>
                new SelectableItemViewModel<WorkReqDateType>(i.GetDisplayAttributeInfo(DisplayAttrType.NAME), false, i))];
        WorkRequestDateTypeList = [];
        WorkRequestDateTypeList.AddRange(workRequestDateTypeItems);
        SelectedWorkRequestDateType = WorkRequestDateTypeList.FirstOrDefault();

        IEnumerable<SelectableItemViewModel<WorkItemType>> workRequestTypeItems =
            [.. Enum.GetValues<WorkItemType>().Where(i => i != WorkItemType.NONE).Order().Select(i =>
                new SelectableItemViewModel<WorkItemType>(i.GetDisplayAttributeInfo(DisplayAttrType.NAME), false, i))];
        WorkRequestTypeList = [];
        WorkRequestTypeList.AddRange(workRequestTypeItems);
        SelectedWorkRequestType = WorkRequestTypeList.FirstOrDefault();

        WorkProcessResultList = [WorkStatus.NONE, WorkStatus.대기, WorkStatus.처리중, WorkStatus.완료, WorkStatus.처리불가];
        #endregion
        #region 민원
        IEnumerable<SelectableItemViewModel<ComplaintItemType>> complaintManagementTypeItems =
            [.. Enum.GetValues<ComplaintItemType>().Where(i => i != ComplaintItemType.NONE).Order().Select(
                i => new SelectableItemViewModel<ComplaintItemType>(
                    i.GetDisplayAttributeInfo(DisplayAttrType.NAME), false, i))];
        ComplaintManagementTypeList = [];
        ComplaintManagementTypeList.AddRange(complaintManagementTypeItems);

        ComplaintProcessResultList = [ComplaintStatus.NONE, ComplaintStatus.대기, ComplaintStatus.처리중, ComplaintStatus.완료, ComplaintStatus.처리불가];
        #endregion
        #region 장치경보
        // ALL is put first by hand, and both ALL and NULL are filtered from the rest. This keeps
        // ALL from appearing twice, and NULL never appears. The selection that follows is
        // therefore ALL, the same as the field default.
        List<DeviceAlarmStatus> DeviceAlarmStatusList_ =
        [
            DeviceAlarmStatus.전체,
            .. Enum.GetValues<DeviceAlarmStatus>().Where(i => i != DeviceAlarmStatus.전체 && i != DeviceAlarmStatus.NONE)
        ];
        DeviceAlarmStatusList = DeviceAlarmStatusList_;
        SelectedDeviceAlarmStatus = DeviceAlarmStatusList.FirstOrDefault();
        #endregion

        #region 요청/대응
        IEnumerable<SelectableItemViewModel<ReqDateType>> requestDateTypeItems =
            [.. Enum.GetValues<ReqDateType>().Where(i => i != ReqDateType.NONE).Order().Select(i =>
                new SelectableItemViewModel<ReqDateType>(i.GetDisplayAttributeInfo(DisplayAttrType.NAME), false, i))];
        RequestDateTypeList = [];
        RequestDateTypeList.AddRange(requestDateTypeItems);
        SelectedRequestDateType = RequestDateTypeList.FirstOrDefault();

        IEnumerable<SelectableItemViewModel<TaskType>> requestTypeItems =
            [.. new List<TaskType>{TaskType.설치맞교환, TaskType.설치이전, TaskType.설치취소, TaskType.일괄등록}.Select(i =>
                new SelectableItemViewModel<TaskType>(i.GetDisplayAttributeInfo(DisplayAttrType.NAME), false, i))];
        RequestTypeList = [];
        RequestTypeList.AddRange(requestTypeItems);
        SelectedRequestType = RequestTypeList.FirstOrDefault();

        IEnumerable<SelectableItemViewModel<ReqTaskStatus>> requestResultItems =
            [.. new List<ReqTaskStatus> {ReqTaskStatus.요청, ReqTaskStatus.거절, ReqTaskStatus.승인}.Select(i =>
                new SelectableItemViewModel<ReqTaskStatus>(i.GetDisplayAttributeInfo(DisplayAttrType.NAME), false, i))];
        RequestResultList = [];
        RequestResultList.AddRange(requestResultItems);
        SelectedRequestResult = RequestResultList.FirstOrDefault();

        #endregion
    }
}
