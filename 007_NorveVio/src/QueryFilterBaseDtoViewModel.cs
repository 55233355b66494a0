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
    public int SelectableDayRangeMax { get => _selectableDayRangeMax; set => SetProperty(ref _selectableDayRangeMax, value); }
    int _selectableDayRangeMax = int.MaxValue;

    public int SelectableDayRangeMaxOrg { get => _selectableDayRangeMaxOrg; set => SetProperty(ref _selectableDayRangeMaxOrg, value); }
    int _selectableDayRangeMaxOrg = int.MaxValue;

    public int SelectableDayRangeMax2 { get => _selectableDayRangeMax2; set => SetProperty(ref _selectableDayRangeMax2, value); }
    int _selectableDayRangeMax2 = int.MaxValue;

    public int SelectableDayRangeMax2Org { get => _selectableDayRangeMax2Org; set => SetProperty(ref _selectableDayRangeMax2Org, value); }
    int _selectableDayRangeMax2Org = int.MaxValue;

    public int SelectableDayRangeMax3 { get => _selectableDayRangeMax3; set => SetProperty(ref _selectableDayRangeMax3, value); }
    int _selectableDayRangeMax3 = int.MaxValue;

    public int SelectableDayRangeMax3Org { get => _selectableDayRangeMax3Org; set => SetProperty(ref _selectableDayRangeMax3Org, value); }
    int _selectableDayRangeMax3Org = int.MaxValue;
    #endregion
    int _yearRangeStart = 2010;
    int _yearRangeEnd = 2035;
    #region IntUsage
    public int Number { get => _number; set => SetProperty(ref _number, value); }
    int _number = -1;
    #endregion
    #region StringUsage
    public string TextTitle { get => _textTitle; set => SetProperty(ref _textTitle, value); }
    string _textTitle = "검색 키워드";

    public int Id { get => _id; set => SetProperty(ref _id, value); }
    int _id = -1;

    public int Cost { get => _cost; set => SetProperty(ref _cost, value); }
    int _cost = -1;

    public string AuthorTitle { get => _authorTitle; set => SetProperty(ref _authorTitle, value); }
    string _authorTitle = Res.common_Author;

    public string AddressTitle { get => _addressTitle; set => SetProperty(ref _addressTitle, value); }
    string _addressTitle = Res.common_Address;

    public string MemoTitle { get => _memoTitle; set => SetProperty(ref _memoTitle, value); }
    string _memoTitle = Res.common_Memo;

    public string ReasonTitle { get => _reasonTitle; set => SetProperty(ref _reasonTitle, value); }
    string _reasonTitle = Res.common_Reason;

    public string RemarkTitle { get => _remarkTitle; set => SetProperty(ref _remarkTitle, value); }
    string _remarkTitle = Res.common_SignificantIssue;

    public string RemarkContentTitle { get => _remarkContentTitle; set => SetProperty(ref _remarkContentTitle, value); }
    string _remarkContentTitle = Res.common_SignificantIssueContent;

    public string FileNameTitle { get => _fileNameTitle; set => SetProperty(ref _fileNameTitle, value); }
    string _fileNameTitle = Res.common_FileName;
    #endregion
    #region CheckBox
    public string CheckBoxTitle { get => _checkBoxTitle; set => SetProperty(ref _checkBoxTitle, value); }
    string _checkBoxTitle = Res.common_Select;

    public string CheckBox2Title { get => _checkBox2Title; set => SetProperty(ref _checkBox2Title, value); }
    string _checkBox2Title = Res.common_Select;
    #endregion
    #region UseDate
    public string DateTitle { get => _dateTitle; set => SetProperty(ref _dateTitle, value); }
    string _dateTitle = Res.common_QueryPeriod;

    public string Date2Title { get => _date2Title; set => SetProperty(ref _date2Title, value); }
    string _date2Title = Res.common_QueryPeriod;

    public string Date3Title { get => _date3Title; set => SetProperty(ref _date3Title, value); }
    string _date3Title = Res.common_QueryPeriod;

    #region UseDateDefualt
    public DateTime UseDateDefualtStartDate1 { get => _useDateDefualtStartDate1; set => SetProperty(ref _useDateDefualtStartDate1, value); }
    /// <summary>
    /// These initializers only hold until the constructor overwrites them with the seven-day
    /// defaults.
    /// </summary>
    DateTime _useDateDefualtStartDate1 = DateTime.Now.StartOfDay();

    public DateTime UseDateDefualtEndDate1 { get => _useDateDefualtEndDate1; set => SetProperty(ref _useDateDefualtEndDate1, value); }
    DateTime _useDateDefualtEndDate1 = DateTime.Now.EndOfDay();

    public DateTime UseDateDefualtStartDate2 { get => _useDateDefualtStartDate2; set => SetProperty(ref _useDateDefualtStartDate2, value); }
    DateTime _useDateDefualtStartDate2 = DateTime.Now.StartOfDay();

    public DateTime UseDateDefualtEndDate2 { get => _useDateDefualtEndDate2; set => SetProperty(ref _useDateDefualtEndDate2, value); }
    DateTime _useDateDefualtEndDate2 = DateTime.Now.EndOfDay();

    public DateTime UseDateDefualtStartDate3 { get => _useDateDefualtStartDate3; set => SetProperty(ref _useDateDefualtStartDate3, value); }
    DateTime _useDateDefualtStartDate3 = DateTime.Now.StartOfDay();

    public DateTime UseDateDefualtEndDate3 { get => _useDateDefualtEndDate3; set => SetProperty(ref _useDateDefualtEndDate3, value); }
    DateTime _useDateDefualtEndDate3 = DateTime.Now.EndOfDay();
    #endregion

    public bool UseDate { get => _useDate; set => SetProperty(ref _useDate, value); }
    bool _useDate = true;

    public bool UseDateVisible { get => _useDateVisible; set => SetProperty(ref _useDateVisible, value); }
    bool _useDateVisible = true;

    public bool UseDate2 { get => _useDate2; set => SetProperty(ref _useDate2, value); }
    bool _useDate2 = true;

    public bool UseDate3 { get => _useDate3; set => SetProperty(ref _useDate3, value); }
    bool _useDate3 = true;

    public int StartMonth { get => _startMonth; set => SetProperty(ref _startMonth, value); }
    int _startMonth = 1;

    public int EndMonth { get => _endMonth; set => SetProperty(ref _endMonth, value); }
    int _endMonth = 1;

    public int StartDay { get => _startDay; set => SetProperty(ref _startDay, value); }
    int _startDay = 1;

    public int EndDay { get => _endDay; set => SetProperty(ref _endDay, value); }
    int _endDay = 1;

    #region 최근7일Toggle
    public List<bool> RecentDaysList { get => _recentDaysList; set => SetProperty(ref _recentDaysList, value); }
    List<bool> _recentDaysList = [];

    public bool IsDateQueryTypeByDayChecked { get => _isDateQueryTypeByDayChecked; set => SetProperty(ref _isDateQueryTypeByDayChecked, value); }
    bool _isDateQueryTypeByDayChecked = true;
    #endregion
    #endregion
    #region 비정상Sign
    public string AbnormalSignTitle { get => _abnormalSignTitle; set => SetProperty(ref _abnormalSignTitle, value); }
    string _abnormalSignTitle = Res.common_AbnormalSign;

    public ObservableCollection<AbnormalUsedType> AbnormalSignList { get => _abnormalSignList; set => SetProperty(ref _abnormalSignList, value); }
    ObservableCollection<AbnormalUsedType> _abnormalSignList = [];
    #endregion
    #region 프로젝트타입
    public ProjectType ProjectType { get => _projectType; set => SetProperty(ref _projectType, value); }
    ProjectType _projectType = ProjectType.NULL;
    #endregion
    #region 작업자
    public string WorkerTitle { get => _workerTitle; set => SetProperty(ref _workerTitle, value); }
    string _workerTitle = "작업자";
    #endregion
    #region 구축사
    public string CompanyTitle { get => _companyTitle; set => SetProperty(ref _companyTitle, value); }
    string _companyTitle = "구축사";

    public ObservableCollection<TreeViewItemByProjectCompanyInfoViewModel> CompanyList { get => _companyList; set => SetProperty(ref _companyList, value); }
    ObservableCollection<TreeViewItemByProjectCompanyInfoViewModel> _companyList = [];

    public List<string> SelectedCompanyListDisplayNameList { get => _selectedCompanyListDisplayNameList; set => SetProperty(ref _selectedCompanyListDisplayNameList, value); }
    List<string> _selectedCompanyListDisplayNameList = [];

    public IEnumerable<int> SelectedCompanyProjectCompanyMapIdList { get => _selectedCompanyProjectCompanyMapIdList; set => SetProperty(ref _selectedCompanyProjectCompanyMapIdList, value); }
    IEnumerable<int> _selectedCompanyProjectCompanyMapIdList = [];
    #endregion
    #region 통신구분
    public string CommTypeTitle { get => _commTypeTitle; set => SetProperty(ref _commTypeTitle, value); }
    string _commTypeTitle = Res.common_CommunicationType;

    public IEnumerable<TreeViewItemByIspCommTypeInfoViewModel> IspCommTypeListSource { get; set; } = [];
    public ObservableCollection<TreeViewItemByIspCommTypeInfoViewModel> IspCommTypeList { get => _ispCommTypeList; set => SetProperty(ref _ispCommTypeList, value); }
    ObservableCollection<TreeViewItemByIspCommTypeInfoViewModel> _ispCommTypeList = [];

    public List<string> SelectedIspCommTypeListDisplayNameList { get => _selectedIspCommTypeListDisplayNameList; set => SetProperty(ref _selectedIspCommTypeListDisplayNameList, value); }
    List<string> _selectedIspCommTypeListDisplayNameList = [];
    #endregion
    #region 프로토콜
    public string ProtocolTypeTitle { get => _protocolTypeTitle; set => SetProperty(ref _protocolTypeTitle, value); }
    string _protocolTypeTitle = Res.common_Protocol;

    public IEnumerable<TreeViewItemByProtocolTypeInfoViewModel> ProtocolTypeListSource { get; set; } = [];
    public ObservableCollection<TreeViewItemByProtocolTypeInfoViewModel> ProtocolTypeList { get => _protocolTypeList; set => SetProperty(ref _protocolTypeList, value); }
    ObservableCollection<TreeViewItemByProtocolTypeInfoViewModel> _protocolTypeList = [];

    public List<string> SelectedProtocolTypeListDisplayNameList { get => _selectedProtocolTypeListDisplayNameList; set => SetProperty(ref _selectedProtocolTypeListDisplayNameList, value); }
    List<string> _selectedProtocolTypeListDisplayNameList = [];
    #endregion
    #region 구축상태
    public string BuildStatusTitle { get => _buildStatusTitle; set => SetProperty(ref _buildStatusTitle, value); }
    string _buildStatusTitle = Res.common_BuildStatus;

    public ObservableCollection<SelectableItemViewModel<BuildStatus>> BuildStatusList { get => _buildStatusList; set => SetProperty(ref _buildStatusList, value); }
    ObservableCollection<SelectableItemViewModel<BuildStatus>> _buildStatusList = [];

    public List<string> SelectedBuildStatusListDisplayNameList { get => _selectedBuildStatusListDisplayNameList; set => SetProperty(ref _selectedBuildStatusListDisplayNameList, value); }
    List<string> _selectedBuildStatusListDisplayNameList = [];
    #endregion
    #region 관리인
    public string MeterManTitle { get => _meterManTitle; set => SetProperty(ref _meterManTitle, value); }
    string _meterManTitle = Res.common_MeterMan;

    public ObservableCollection<MeterManInfoDtoViewModel> MeterManList { get => _meterManList; set => SetProperty(ref _meterManList, value); }
    ObservableCollection<MeterManInfoDtoViewModel> _meterManList = [];

    public List<string> SelectedMeterManListDisplayNameList { get => _selectedMeterManListDisplayNameList; set => SetProperty(ref _selectedMeterManListDisplayNameList, value); }
    List<string> _selectedMeterManListDisplayNameList = [];

    public ObservableCollection<TreeViewItemByMeterManInfoViewModel> MeterManByDivisionList { get => _meterManByDivisionList; set => SetProperty(ref _meterManByDivisionList, value); }
    ObservableCollection<TreeViewItemByMeterManInfoViewModel> _meterManByDivisionList = [];

    public List<string> SelectedMeterManByDivisionListDisplayNameList { get => _selectedMeterManByDivisionListDisplayNameList; set => SetProperty(ref _selectedMeterManByDivisionListDisplayNameList, value); }
    List<string> _selectedMeterManByDivisionListDisplayNameList = [];
    #endregion
    #region 사업부
    public string DivisionTitle { get => _divisionTitle; set => SetProperty(ref _divisionTitle, value); }
    string _divisionTitle = Res.common_Division;

    public ObservableCollection<TreeViewItemByDivisionInfoViewModel> DivisionList { get => _divisionList; set => SetProperty(ref _divisionList, value); }
    ObservableCollection<TreeViewItemByDivisionInfoViewModel> _divisionList = [];

    public List<string> SelectedDivisionListDisplayNameList { get => _selectedDivisionListDisplayNameList; set => SetProperty(ref _selectedDivisionListDisplayNameList, value); }
    List<string> _selectedDivisionListDisplayNameList = [];
    #endregion
    #region 지역
    public string DistrictTitle { get => _districtTitle; set => SetProperty(ref _districtTitle, value); }
    string _districtTitle = Res.common_Area;

    public IEnumerable<TreeViewItemByDistrictInfoViewModel> DistrictUpperListByLegalSource { get; set; } = [];
    public IEnumerable<TreeViewItemByDistrictInfoViewModel> DistrictUpperListByAdminSource { get; set; } = [];

    public ObservableCollection<TreeViewItemByDistrictInfoViewModel> DistrictUpperList { get => _districtUpperList; set => SetProperty(ref _districtUpperList, value); }
    ObservableCollection<TreeViewItemByDistrictInfoViewModel> _districtUpperList = [];

    public List<string> SelectedDistrictUpperListDisplayNameList { get => _selectedDistrictUpperListDisplayNameList; set => SetProperty(ref _selectedDistrictUpperListDisplayNameList, value); }
    List<string> _selectedDistrictUpperListDisplayNameList = [];

    public bool IsLegalDistrict { get => _isLegalDistrict; set => SetProperty(ref _isLegalDistrict, value); }
    bool _isLegalDistrict = true;

    public bool IsLegalDistrictEnabled { get => _isLegalDistrictEnabled; set => SetProperty(ref _isLegalDistrictEnabled, value); }
    bool _isLegalDistrictEnabled = true;

    public IEnumerable<TreeViewItemByDistrictInfoViewModel> DistrictLowerListByLegalSource { get; set; } = [];
    public IEnumerable<TreeViewItemByDistrictInfoViewModel> DistrictLowerListByAdminSource { get; set; } = [];

    public ObservableCollection<TreeViewItemByDistrictInfoViewModel> DistrictLowerList { get => _districtLowerList; set => SetProperty(ref _districtLowerList, value); }
    ObservableCollection<TreeViewItemByDistrictInfoViewModel> _districtLowerList = [];

    public List<string> SelectedDistrictLowerListDisplayNameList { get => _selectedDistrictLowerListDisplayNameList; set => SetProperty(ref _selectedDistrictLowerListDisplayNameList, value); }
    List<string> _selectedDistrictLowerListDisplayNameList = [];
    #endregion

    #region 밸럭
    public string BlockTitle { get => _blockTitle; set => SetProperty(ref _blockTitle, value); }
    string _blockTitle = Res.common_Block;

    public ObservableCollection<TreeViewItemByBlockInfoViewModel> BlockList { get => _blockList; set => SetProperty(ref _blockList, value); }
    ObservableCollection<TreeViewItemByBlockInfoViewModel> _blockList = [];

    public List<string> SelectedBlockListDisplayNameList { get => _selectedBlockListDisplayNameList; set => SetProperty(ref _selectedBlockListDisplayNameList, value); }
    List<string> _selectedBlockListDisplayNameList = [];

    public string SmallBlockTitle { get => _smallBlockTitle; set => SetProperty(ref _smallBlockTitle, value); }
    string _smallBlockTitle = Res.common_SmallBlock;

    public ObservableCollection<TreeViewItemByBlockInfoViewModel> SmallBlockList { get => _smallBlockList; set => SetProperty(ref _smallBlockList, value); }
    ObservableCollection<TreeViewItemByBlockInfoViewModel> _smallBlockList = [];
    #endregion
    #region 정기일
    public string ChargeBaseDayTitle { get => _chargeBaseDayTitle; set => SetProperty(ref _chargeBaseDayTitle, value); }
    string _chargeBaseDayTitle = Res.common_RegularDay;

    public IEnumerable<int> ChargeBaseDayRange { get => _chargeBaseDayRange; set => SetProperty(ref _chargeBaseDayRange, value); }
    /// <summary>
    /// Enumerable.Range(1, 31) yields 1 to 31. The defaults, 1 to 5, lie inside it.
    /// </summary>
    IEnumerable<int> _chargeBaseDayRange = Enumerable.Range(1, 31);

    public int ChargeBaseDayStart { get => _chargeBaseDayStart; set => SetProperty(ref _chargeBaseDayStart, value); }
    int _chargeBaseDayStart = 1;

    public int ChargeBaseDayEnd { get => _chargeBaseDayEnd; set => SetProperty(ref _chargeBaseDayEnd, value); }
    int _chargeBaseDayEnd = 5;
    #endregion
    #region 계량기구분
    public string MeterPeriodTitle { get => _meterPeriodTitle; set => SetProperty(ref _meterPeriodTitle, value); }
    string _meterPeriodTitle = Res.common_MeterPeriod;

    public GumchimPeriod MeterPeriod { get => _meterPeriod; set => SetProperty(ref _meterPeriod, value); }
    GumchimPeriod _meterPeriod = GumchimPeriod.ArchitecturalArea;
    #endregion

    #region 관심그룹
    public string InterestGroupGroupTitle { get => _interestGroupGroupTitle; set => SetProperty(ref _interestGroupGroupTitle, value); }
    string _interestGroupGroupTitle = Res.common_InterestGroup;

    public ObservableCollection<BookMarkGroupViewModel> InterestGroupGroupList { get => _interestGroupGroupList; set => SetProperty(ref _interestGroupGroupList, value); }
    ObservableCollection<BookMarkGroupViewModel> _interestGroupGroupList = [];

    public List<string> SelectedInterestGroupListDisplayNameList { get => _selectedInterestGroupListDisplayNameList; set => SetProperty(ref _selectedInterestGroupListDisplayNameList, value); }
    List<string> _selectedInterestGroupListDisplayNameList = [];
    #endregion

    #region 단말기 주요이슈 원인자 
    public string TargetProjectTitle { get => _targetProjectTitle; set => SetProperty(ref _targetProjectTitle, value); }
    string _targetProjectTitle = Res.common_Project;

    public ObservableCollection<TreeViewItemByProjectInfoViewModel> TargetProjectList { get => _targetProjectList; set => SetProperty(ref _targetProjectList, value); }
    ObservableCollection<TreeViewItemByProjectInfoViewModel> _targetProjectList = [];

    public IEnumerable<int> SelectedTargetProjectIdList { get => _selectedTargetProjectIdList; set => SetProperty(ref _selectedTargetProjectIdList, value); }
    /// <summary>
    /// The default is empty, meaning no project ids are selected.
    /// </summary>
    IEnumerable<int> _selectedTargetProjectIdList = []; // 기본값 초기화

    public List<string> SelectedTargetProjectListDisplayNameList { get => _selectedTargetProjectListDisplayNameList; set => SetProperty(ref _selectedTargetProjectListDisplayNameList, value); }
    List<string> _selectedTargetProjectListDisplayNameList = [];
    #endregion

    #region 단말기종류
    public string RemoteUnitTypeTitle { get => _remoteUnitTypeTitle; set => SetProperty(ref _remoteUnitTypeTitle, value); }
    string _remoteUnitTypeTitle = "단말기 종류";

    public ObservableCollection<SelectableItemViewModel<DisplayType>> RemoteUnitTypeList { get => _remoteUnitTypeList; set => SetProperty(ref _remoteUnitTypeList, value); }
    ObservableCollection<SelectableItemViewModel<DisplayType>> _remoteUnitTypeList = [];

    public List<string> SelectedRemoteUnitTypeListDisplayNameList { get => _selectedRemoteUnitTypeListDisplayNameList; set => SetProperty(ref _selectedRemoteUnitTypeListDisplayNameList, value); }
    List<string> _selectedRemoteUnitTypeListDisplayNameList = [];
    #endregion
    #region 단말기 Unique ID
    public IEnumerable<RemoteUnitUniqueIdType> RemoteUnitUniqueIdTypeList { get => _remoteUnitUniqueIdTypeList; set => SetProperty(ref _remoteUnitUniqueIdTypeList, value); }
    IEnumerable<RemoteUnitUniqueIdType> _remoteUnitUniqueIdTypeList = [];

    RemoteUnitUniqueIdType _selectedRemoteUnitUniqueIdType = RemoteUnitUniqueIdType.NULL;

    string FinalRemoteUnitUniqueIdItemName { get; set; } = string.Empty;
    #endregion
    #region 단말기 작업자
    public string RemoteUnitWorkerTitle { get => _remoteUnitWorkerTitle; set => SetProperty(ref _remoteUnitWorkerTitle, value); }
    string _remoteUnitWorkerTitle = Res.common_Worker;

    public IEnumerable<TreeViewItemByUserInfoViewModel> RemoteUnitWorkerListSource { get; set; } = [];

    public ObservableCollection<TreeViewItemByUserInfoViewModel> RemoteUnitWorkerList { get => _remoteUnitWorkerList; set => SetProperty(ref _remoteUnitWorkerList, value); }
    ObservableCollection<TreeViewItemByUserInfoViewModel> _remoteUnitWorkerList = [];

    public List<string> SelectedRemoteUnitWorkerListDisplayNameList { get => _selectedRemoteUnitWorkerListDisplayNameList; set => SetProperty(ref _selectedRemoteUnitWorkerListDisplayNameList, value); }
    List<string> _selectedRemoteUnitWorkerListDisplayNameList = [];
    #endregion
    #region 단말기 장소구분
    public IEnumerable<CommonCodeInfoDtoViewModel> RemoteUnitRemarkTypeListSource { get; set; } = [];

    public ObservableCollection<CommonCodeInfoDtoViewModel> RemoteUnitRemarkTypeList { get => _remoteUnitRemarkTypeList; set => SetProperty(ref _remoteUnitRemarkTypeList, value); }
    ObservableCollection<CommonCodeInfoDtoViewModel> _remoteUnitRemarkTypeList = [];

    public List<string> SelectedRemoteUnitRemarkTypeListDisplayNameList { get => _selectedRemoteUnitRemarkTypeListDisplayNameList; set => SetProperty(ref _selectedRemoteUnitRemarkTypeListDisplayNameList, value); }
    List<string> _selectedRemoteUnitRemarkTypeListDisplayNameList = [];
    #endregion
    #region 단말기 수신실패기간
    public IEnumerable<int> RemoteUnitReceiveFailDurationList { get => _remoteUnitReceiveFailDurationList; set => SetProperty(ref _remoteUnitReceiveFailDurationList, value); }
    /// <summary>
    /// The default of 3 must remain one of these entries for the selector to show it.
    /// </summary>
    IEnumerable<int> _remoteUnitReceiveFailDurationList = [1, 2, 3, 4, 5, 6];

    public int SelectedRemoteUnitReceiveFailDuration { get => _selectedRemoteUnitReceiveFailDuration; set => SetProperty(ref _selectedRemoteUnitReceiveFailDuration, value); }
    int _selectedRemoteUnitReceiveFailDuration = 3;
    #endregion
    #region 단말기 교과시점기간
    public IEnumerable<int> RemoteUnitExpirationTypeList { get => _remoteUnitExpirationTypeList; set => SetProperty(ref _remoteUnitExpirationTypeList, value); }
    /// <summary>
    /// The list runs from high to low, with -1 as the last entry. The default of 12 must stay in
    /// the list.
    /// </summary>
    IEnumerable<int> _remoteUnitExpirationTypeList = [24, 18, 12, 6, 3, -1];

    public int SelectedRemoteUnitExpirationType { get => _selectedRemoteUnitExpirationType; set => SetProperty(ref _selectedRemoteUnitExpirationType, value); }
    int _selectedRemoteUnitExpirationType = 12;
    #endregion
    #region 통신요금제
    public IEnumerable<CommChargeInfoDtoViewModel> CommChargeInfoListSource { get; set; } = [];

    public ObservableCollection<CommChargeInfoDtoViewModel> CommChargeInfoList { get => _commChargeInfoList; set => SetProperty(ref _commChargeInfoList, value); }
    ObservableCollection<CommChargeInfoDtoViewModel> _commChargeInfoList = [];

    #endregion
    #region 단말기 자산 
    public IEnumerable<RmAssetDateType> RmAssetDateTypeList { get => _rmAssetDateTypeList; set => SetProperty(ref _rmAssetDateTypeList, value); }
    IEnumerable<RmAssetDateType> _rmAssetDateTypeList = [];

    public IEnumerable<RmAssetItemType> RmAssetItemTypeList { get => _rmAssetItemTypeList; set => SetProperty(ref _rmAssetItemTypeList, value); }
    IEnumerable<RmAssetItemType> _rmAssetItemTypeList = [];

    public IEnumerable<RmDefectExpirationFilterType> DefectExpirationDateTypeList { get => _defectExpirationDateTypeList; set => SetProperty(ref _defectExpirationDateTypeList, value); }
    IEnumerable<RmDefectExpirationFilterType> _defectExpirationDateTypeList = [];
    #endregion

    #region 수용가검색타입
    public SuyonggaSearchType SuyonggaSearchType { get => _suyonggaSearchType; set => SetProperty(ref _suyonggaSearchType, value); }
    SuyonggaSearchType _suyonggaSearchType = SuyonggaSearchType.CustomerNo;

    public string SiGunGuTitle { get => _siGunGuTitle; set => SetProperty(ref _siGunGuTitle, value); }
    string _siGunGuTitle = Res.common_SiGunGu;

    public ObservableCollection<CommonCodeInfoDtoViewModel> SiGunGuList { get => _siGunGuList; set => SetProperty(ref _siGunGuList, value); }
    ObservableCollection<CommonCodeInfoDtoViewModel> _siGunGuList = [];

    public string SuyonggaCustomerNumberTitle { get => _suyonggaCustomerNumberTitle; set => SetProperty(ref _suyonggaCustomerNumberTitle, value); }
    string _suyonggaCustomerNumberTitle = Res.common_CustomerNumber;

    public string SuyonggaCustomerNumberFormat { get => _suyonggaCustomerNumberFormat; set => SetProperty(ref _suyonggaCustomerNumberFormat, value); }
    string _suyonggaCustomerNumberFormat = "AAA-AAAAAA";

    public string SuyonggaManagementNumberTitle { get => _suyonggaManagementNumberTitle; set => SetProperty(ref _suyonggaManagementNumberTitle, value); }
    string _suyonggaManagementNumberTitle = Res.common_SuyonggaNumber;

    public string SuyonggaThingNumberTitle { get => _suyonggaThingNumberTitle; set => SetProperty(ref _suyonggaThingNumberTitle, value); }
    string _suyonggaThingNumberTitle = Res.common_ThingNumber;

    public string SuyonggaManagementNumberFormat { get => _suyonggaManagementNumberFormat; set => SetProperty(ref _suyonggaManagementNumberFormat, value); }
    string _suyonggaManagementNumberFormat = "AA-AAAAA-AAA-AAA-AAAA-AA-A";

    public string SuyonggaNameTitle { get => _suyonggaNameTitle; set => SetProperty(ref _suyonggaNameTitle, value); }
    string _suyonggaNameTitle = Res.common_SuyonggaName;

    public string BunGuTitle { get => _bunGuTitle; set => SetProperty(ref _bunGuTitle, value); }
    string _bunGuTitle = "분구";

    public string MeterUnitNumberTitle { get => _meterUnitNumberTitle; set => SetProperty(ref _meterUnitNumberTitle, value); }
    string _meterUnitNumberTitle = Res.common_MeterUnitNumber;

    public string MeterUnitTypeTitle { get => _meterUnitTypeTitle; set => SetProperty(ref _meterUnitTypeTitle, value); }
    string _meterUnitTypeTitle = Res.common_MeterUnitType;

    public ObservableCollection<CommonCodeInfoDtoViewModel> MeterUnitTypeList { get => _meterUnitTypeList; set => SetProperty(ref _meterUnitTypeList, value); }
    ObservableCollection<CommonCodeInfoDtoViewModel> _meterUnitTypeList = [];

    public List<string> SelectedMeterUnitTypeListDisplayNameList { get => _selectedMeterUnitTypeListDisplayNameList; set => SetProperty(ref _selectedMeterUnitTypeListDisplayNameList, value); }
    List<string> _selectedMeterUnitTypeListDisplayNameList = [];

    public string MeterCategoryTitle { get => _meterCategoryTitle; set => SetProperty(ref _meterCategoryTitle, value); }
    string _meterCategoryTitle = Res.common_MeterUnitCategory;

    public ObservableCollection<CommonCodeInfoDtoViewModel> MeterCategoryTypeList { get => _meterCategoryTypeList; set => SetProperty(ref _meterCategoryTypeList, value); }
    ObservableCollection<CommonCodeInfoDtoViewModel> _meterCategoryTypeList = [];

    public List<string> SelectedMeterCategoryListDisplayNameList { get => _selectedMeterCategoryListDisplayNameList; set => SetProperty(ref _selectedMeterCategoryListDisplayNameList, value); }
    List<string> _selectedMeterCategoryListDisplayNameList = [];

    public string CaliberTypeTitle { get => _caliberTypeTitle; set => SetProperty(ref _caliberTypeTitle, value); }
    string _caliberTypeTitle = Res.common_Caliber;

    public ObservableCollection<MeterCaliberInfoDtoViewModel> CaliberTypeList { get => _caliberTypeList; set => SetProperty(ref _caliberTypeList, value); }
    ObservableCollection<MeterCaliberInfoDtoViewModel> _caliberTypeList = [];

    public List<string> SelectedCaliberTypeListDisplayNameList { get => _selectedCaliberTypeListDisplayNameList; set => SetProperty(ref _selectedCaliberTypeListDisplayNameList, value); }
    List<string> _selectedCaliberTypeListDisplayNameList = [];

    public string FaucetStatusTitle { get => _faucetStatusTitle; set => SetProperty(ref _faucetStatusTitle, value); }
    string _faucetStatusTitle = Res.common_ControlCode;

    public ObservableCollection<CommonCodeInfoDtoViewModel> FaucetStatusList { get => _faucetStatusList; set => SetProperty(ref _faucetStatusList, value); }
    ObservableCollection<CommonCodeInfoDtoViewModel> _faucetStatusList = [];

    public List<string> SelectedFaucetStatusListDisplayNameList { get => _selectedFaucetStatusListDisplayNameList; set => SetProperty(ref _selectedFaucetStatusListDisplayNameList, value); }
    List<string> _selectedFaucetStatusListDisplayNameList = [];

    public string BusinessSectorTitle { get => _businessSectorTitle; set => SetProperty(ref _businessSectorTitle, value); }
    string _businessSectorTitle = Res.common_BusinessSector;

    public ObservableCollection<CommonCodeInfoDtoViewModel> BusinessSectorList { get => _businessSectorList; set => SetProperty(ref _businessSectorList, value); }
    ObservableCollection<CommonCodeInfoDtoViewModel> _businessSectorList = [];

    public List<string> SelectedBusinessSectorListDisplayNameList { get => _selectedBusinessSectorListDisplayNameList; set => SetProperty(ref _selectedBusinessSectorListDisplayNameList, value); }
    List<string> _selectedBusinessSectorListDisplayNameList = [];

    public string MeterUnitCompanyTitle { get => _meterUnitCompanyTitle; set => SetProperty(ref _meterUnitCompanyTitle, value); }
    string _meterUnitCompanyTitle = Res.common_Manufacturer;

    public ObservableCollection<MeterUnitModelInfoDtoViewModel> MeterUnitCompanyList { get => _meterUnitCompanyList; set => SetProperty(ref _meterUnitCompanyList, value); }
    ObservableCollection<MeterUnitModelInfoDtoViewModel> _meterUnitCompanyList = [];

    public List<string> SelectedMeterUnitCompanyListDisplayNameList { get => _selectedMeterUnitCompanyListDisplayNameList; set => SetProperty(ref _selectedMeterUnitCompanyListDisplayNameList, value); }
    List<string> _selectedMeterUnitCompanyListDisplayNameList = [];

    public IEnumerable<int> MeterUnitGumchimFailDurationList { get => _meterUnitGumchimFailDurationList; set => SetProperty(ref _meterUnitGumchimFailDurationList, value); }
    /// <summary>
    /// The default of 1 is the first entry.
    /// </summary>
    IEnumerable<int> _meterUnitGumchimFailDurationList = [1, 2, 3, 4, 5, 6, 9, 12];

    public int SelectedMeterUnitGumchimFailDuration { get => _selectedMeterUnitGumchimFailDuration; set => SetProperty(ref _selectedMeterUnitGumchimFailDuration, value); }
    int _selectedMeterUnitGumchimFailDuration = 1;


    #region 수용가 작업자

    public IEnumerable<TreeViewItemByUserInfoViewModel> MeterUnitWorkerListSource { get; set; } = [];

    public ObservableCollection<TreeViewItemByUserInfoViewModel> MeterUnitWorkerList { get => _meterUnitWorkerList; set => SetProperty(ref _meterUnitWorkerList, value); }
    ObservableCollection<TreeViewItemByUserInfoViewModel> _meterUnitWorkerList = [];

    public List<string> SelectedMeterUnitWorkerListDisplayNameList { get => _selectedMeterUnitWorkerListDisplayNameList; set => SetProperty(ref _selectedMeterUnitWorkerListDisplayNameList, value); }
    List<string> _selectedMeterUnitWorkerListDisplayNameList = [];
    #endregion
    #endregion
    #region 공사요청

    #region 산출불가
    public string CalculationUnavailableTitle { get => _calculationUnavailableTitle; set => SetProperty(ref _calculationUnavailableTitle, value); }
    string _calculationUnavailableTitle = Res.common_CalculationUnavailable;
    #endregion
    #region 요청결과
    public string RequestResultTitle { get => _requestResultTitle; set => SetProperty(ref _requestResultTitle, value); }
    string _requestResultTitle = Res.common_RequestResult;

    public ObservableCollection<SelectableItemViewModel<ReqTaskStatus>> RequestResultList { get => _requestResultList; set => SetProperty(ref _requestResultList, value); }
    ObservableCollection<SelectableItemViewModel<ReqTaskStatus>> _requestResultList = [];
    #endregion
    #region 요청구분
    public string RequestTypeTitle { get => _requestTypeTitle; set => SetProperty(ref _requestTypeTitle, value); }
    string _requestTypeTitle = Res.common_RequestType;

    public ObservableCollection<SelectableItemViewModel<TaskType>> RequestTypeList { get => _requestTypeList; set => SetProperty(ref _requestTypeList, value); }
    ObservableCollection<SelectableItemViewModel<TaskType>> _requestTypeList = [];
    #endregion
    #region 분류
    public string RequestDateTypeTitle { get => _requestDateTypeTitle; set => SetProperty(ref _requestDateTypeTitle, value); }
    string _requestDateTypeTitle = Res.common_Classification;

    public ObservableCollection<SelectableItemViewModel<ReqDateType>> RequestDateTypeList { get => _requestDateTypeList; set => SetProperty(ref _requestDateTypeList, value); }
    ObservableCollection<SelectableItemViewModel<ReqDateType>> _requestDateTypeList = [];
    #endregion
    #region 요청인
    public string RequesterTitle { get => _requesterTitle; set => SetProperty(ref _requesterTitle, value); }
    string _requesterTitle = Res.common_Requester;
    #endregion
    #region 요청기관
    public string RequesterOrganizationTitle { get => _requesterOrganizationTitle; set => SetProperty(ref _requesterOrganizationTitle, value); }
    string _requesterOrganizationTitle = Res.common_RequesterOrganization;
    #endregion
    #region 요청사유
    public string RequestReasonTitle { get => _requestReasonTitle; set => SetProperty(ref _requestReasonTitle, value); }
    string _requestReasonTitle = Res.common_RequestReason;
    #endregion
    #region 반려사유
    public string RejectReasonTitle { get => _rejectReasonTitle; set => SetProperty(ref _rejectReasonTitle, value); }
    string _rejectReasonTitle = Res.common_RejectReason;
    #endregion
    #region 요청진행상태
    public string RequestProgressStatusTitle { get => _requestProgressStatusTitle; set => SetProperty(ref _requestProgressStatusTitle, value); }
    string _requestProgressStatusTitle = Res.common_RequestProgressStatus;
    #endregion
    #endregion
    #region 미통신
    public List<LastDateTimeType> LastDateTimeTypeList { get => _lastDateTimeTypeList; set => SetProperty(ref _lastDateTimeTypeList, value); }
    List<LastDateTimeType> _lastDateTimeTypeList = [];

    public LastDateTimeType LastDateTimeType { get => _lastDateTimeType; set => SetProperty(ref _lastDateTimeType, value); }
    LastDateTimeType _lastDateTimeType = LastDateTimeType.BasedDay;

    public List<TimeBasedType> TimeBasedTypeList { get => _timeBasedTypeList; set => SetProperty(ref _timeBasedTypeList, value); }
    List<TimeBasedType> _timeBasedTypeList = [];

    public List<GumChimFaultConditionType> FaucetByCommTestResultTypeList { get => _faucetByCommTestResultTypeList; set => SetProperty(ref _faucetByCommTestResultTypeList, value); }
    List<GumChimFaultConditionType> _faucetByCommTestResultTypeList = [];

    public int FaucetByCommTestResultTypeDayCount { get => _faucetByCommTestResultTypeDayCount; set => SetProperty(ref _faucetByCommTestResultTypeDayCount, value); }
    /// <summary>
    /// The count starts at the minimum, 1, and the allowed range is 1 to 30.
    /// </summary>
    int _faucetByCommTestResultTypeDayCount = 1;

    public int FaucetByCommTestResultTypeDayMaxCount { get => _faucetByCommTestResultTypeDayMaxCount; set => SetProperty(ref _faucetByCommTestResultTypeDayMaxCount, value); }
    int _faucetByCommTestResultTypeDayMaxCount = 30;

    public int FaucetByCommTestResultTypeDayMinCount { get => _faucetByCommTestResultTypeDayMinCount; set => SetProperty(ref _faucetByCommTestResultTypeDayMinCount, value); }
    int _faucetByCommTestResultTypeDayMinCount = 1;

    #endregion
    #region 망문자
    #region 발송결과
    public string SnsNotiSendResultTitle { get => _snsNotiSendResultTitle; set => SetProperty(ref _snsNotiSendResultTitle, value); }
    string _snsNotiSendResultTitle = Res.common_SendResult;

    public List<SnsSendResult> SnsNotiSendResultList { get => _snsNotiSendResultList; set => SetProperty(ref _snsNotiSendResultList, value); }
    List<SnsSendResult> _snsNotiSendResultList = [];

    public SnsSendResult SnsNotiSendResult { get => _snsNotiSendResult; set => SetProperty(ref _snsNotiSendResult, value); }
    SnsSendResult _snsNotiSendResult = SnsSendResult.None;

    public bool IsSnsNotiSendResultVisible { get => _isSnsNotiSendResultVisible; set => SetProperty(ref _isSnsNotiSendResultVisible, value); }
    bool _isSnsNotiSendResultVisible = true;
    #endregion
    #endregion
    #region AMI데이터동기화
    public List<CompanyInfoDtoViewModel> CommonCompanyList { get => _commonCompanyList; set => SetProperty(ref _commonCompanyList, value); }
    List<CompanyInfoDtoViewModel> _commonCompanyList = [];
    #endregion
    #region 처리내역
    #region 관리구분
    public string ManagementTypeTitle { get => _managementTypeTitle; set => SetProperty(ref _managementTypeTitle, value); }
    string _managementTypeTitle = "관리구분";

    public ObservableCollection<SelectableItemViewModel<MngType>> ManagementTypeList { get => _managementTypeList; set => SetProperty(ref _managementTypeList, value); }
    ObservableCollection<SelectableItemViewModel<MngType>> _managementTypeList = [];

    public List<string> SelectedManagementTypeListDisplayNameList { get => _selectedManagementTypeListDisplayNameList; set => SetProperty(ref _selectedManagementTypeListDisplayNameList, value); }
    List<string> _selectedManagementTypeListDisplayNameList = [];
    #endregion
    #region 처리결과
    public string ProcessResultTitle { get => _processResultTitle; set => SetProperty(ref _processResultTitle, value); }
    string _processResultTitle = Res.common_ProcessResult;

    public List<MngRst> ProcessResultList { get => _processResultList; set => SetProperty(ref _processResultList, value); }
    List<MngRst> _processResultList = [];

    public MngRst ProcessResult { get => _processResult; set => SetProperty(ref _processResult, value); }
    MngRst _processResult = MngRst.NULL;
    #endregion
    #endregion
    #region AS요청
    #region 분류
    public ObservableCollection<SelectableItemViewModel<AsReqDateType>> ASRequestDateTypeList { get => _aSRequestDateTypeList; set => SetProperty(ref _aSRequestDateTypeList, value); }
    ObservableCollection<SelectableItemViewModel<AsReqDateType>> _aSRequestDateTypeList = [];
    #endregion
    #region 요청등록타입
    public IEnumerable<BoardDmlType> RequestResponseRegisterTypeList { get => _requestResponseRegisterTypeList; set => SetProperty(ref _requestResponseRegisterTypeList, value); }
    IEnumerable<BoardDmlType> _requestResponseRegisterTypeList = [];
    #endregion
    #region 요청타입
    public string ASRequestTypeTitle { get => _aSRequestTypeTitle; set => SetProperty(ref _aSRequestTypeTitle, value); }
    string _aSRequestTypeTitle = "AS요청타입";

    public ObservableCollection<SelectableItemViewModel<AsType>> ASRequestTypeList { get => _aSRequestTypeList; set => SetProperty(ref _aSRequestTypeList, value); }
    ObservableCollection<SelectableItemViewModel<AsType>> _aSRequestTypeList = [];

    public List<string> SelectedASRequestTypeListDisplayNameList { get => _selectedASRequestTypeListDisplayNameList; set => SetProperty(ref _selectedASRequestTypeListDisplayNameList, value); }
    List<string> _selectedASRequestTypeListDisplayNameList = [];
    #endregion
    #region 처리결과
    public List<AsStatus> ASProcessResultList { get => _aSProcessResultList; set => SetProperty(ref _aSProcessResultList, value); }
    List<AsStatus> _aSProcessResultList = [];

    public AsStatus ASProcessResult { get => _aSProcessResult; set => SetProperty(ref _aSProcessResult, value); }
    AsStatus _aSProcessResult = AsStatus.NULL;
    #endregion
    #endregion
    #region 작업
    #region 기간
    public ObservableCollection<SelectableItemViewModel<WorkReqDateType>> WorkRequestDateTypeList { get => _workRequestDateTypeList; set => SetProperty(ref _workRequestDateTypeList, value); }
    ObservableCollection<SelectableItemViewModel<WorkReqDateType>> _workRequestDateTypeList = [];
    #endregion
    #region 요청타입
    public ObservableCollection<SelectableItemViewModel<WorkItemType>> WorkRequestTypeList { get => _workRequestTypeList; set => SetProperty(ref _workRequestTypeList, value); }
    ObservableCollection<SelectableItemViewModel<WorkItemType>> _workRequestTypeList = [];
    #endregion
    #region 처리결과
    public List<WorkStatus> WorkProcessResultList { get => _workProcessResultList; set => SetProperty(ref _workProcessResultList, value); }
    List<WorkStatus> _workProcessResultList = [];

    public WorkStatus WorkProcessResult { get => _workProcessResult; set => SetProperty(ref _workProcessResult, value); }
    WorkStatus _workProcessResult = WorkStatus.NULL;
    #endregion
    #endregion
    #region 민원
    #region 민원구분
    public ObservableCollection<SelectableItemViewModel<ComplaintItemType>> ComplaintManagementTypeList { get => _complaintManagementTypeList; set => SetProperty(ref _complaintManagementTypeList, value); }
    ObservableCollection<SelectableItemViewModel<ComplaintItemType>> _complaintManagementTypeList = [];
    #endregion
    #region 처리결과
    public List<ComplaintStatus> ComplaintProcessResultList { get => _complaintProcessResultList; set => SetProperty(ref _complaintProcessResultList, value); }
    List<ComplaintStatus> _complaintProcessResultList = [];

    public ComplaintStatus ComplaintProcessResult { get => _complaintProcessResult; set => SetProperty(ref _complaintProcessResult, value); }
    ComplaintStatus _complaintProcessResult = ComplaintStatus.NULL;
    #endregion
    #endregion
    #region 일괄사진 저장타입
    public string SuyonggaPhotoSaveTypeTitle { get => _suyonggaPhotoSaveTypeTitle; set => SetProperty(ref _suyonggaPhotoSaveTypeTitle, value); }
    string _suyonggaPhotoSaveTypeTitle = "저장여부";

    public ImgOutStatus SuyonggaPhotoSaveTypeSelected { get => _suyonggaPhotoSaveTypeSelected; set => SetProperty(ref _suyonggaPhotoSaveTypeSelected, value); }
    ImgOutStatus _suyonggaPhotoSaveTypeSelected = ImgOutStatus.NULL;
    #endregion
    #region 사진대지 검색타입
    public string PhotoListExportTypeTitle { get => _photoListExportTypeTitle; set => SetProperty(ref _photoListExportTypeTitle, value); }
    string _photoListExportTypeTitle = "사진대지";

    public ImgOutStatus PhotoListExportTypeSelected { get => _photoListExportTypeSelected; set => SetProperty(ref _photoListExportTypeSelected, value); }
    ImgOutStatus _photoListExportTypeSelected = ImgOutStatus.NULL;
    #endregion

    #region 단말인 경우
    public IEnumerable<DeviceAlarmStatus> DeviceAlarmStatusList { get => _deviceAlarmStatusList; set => SetProperty(ref _deviceAlarmStatusList, value); }
    IEnumerable<DeviceAlarmStatus> _deviceAlarmStatusList = [];

    public DeviceAlarmStatus SelectedDeviceAlarmStatus { get => _selectedDeviceAlarmStatus; set => SetProperty(ref _selectedDeviceAlarmStatus, value); }
    DeviceAlarmStatus _selectedDeviceAlarmStatus = DeviceAlarmStatus.ALL;

    public string WorkTypeTitle { get => _workTypeTitle; set => SetProperty(ref _workTypeTitle, value); }
    string _workTypeTitle = Res.common_WorkType;
    #endregion
    #region 계량기 작업유무
    public IEnumerable<MeterStatus> MeterStatusList { get => _meterStatusList; set => SetProperty(ref _meterStatusList, value); }
    /// <summary>
    /// All MeterStatus values are listed, ALL included, in enum order.
    /// </summary>
    IEnumerable<MeterStatus> _meterStatusList = Enum.GetValues<MeterStatus>();

    public MeterStatus SelectedMeterStatus { get => _selectedMeterStatus; set => SetProperty(ref _selectedMeterStatus, value); }
    MeterStatus _selectedMeterStatus = MeterStatus.ALL;

    public IEnumerable<DeliveryMethod> DeliveryTypes { get => _deliveryTypes; set => SetProperty(ref _deliveryTypes, value); }
    /// <summary>
    /// The listing order is descending. The selected DEFAULT is set on its own line, not taken from
    /// the list.
    /// </summary>
    IEnumerable<DeliveryMethod> _deliveryTypes = Enum.GetValues<DeliveryMethod>().OrderDescending();

    public DeliveryMethod SelectedDeliveryType { get => _selectedDeliveryType; set => SetProperty(ref _selectedDeliveryType, value); }
    DeliveryMethod _selectedDeliveryType = DeliveryMethod.DEFAULT;
    #endregion

    public ObservableCollection<CommonCodeInfoDtoViewModel> WorkReasonByRemoteUnitList { get => _workReasonByRemoteUnitList; set => SetProperty(ref _workReasonByRemoteUnitList, value); }
    ObservableCollection<CommonCodeInfoDtoViewModel> _workReasonByRemoteUnitList = [];

    public ObservableCollection<CommonCodeInfoDtoViewModel> WorkReasonByMeterUnitList { get => _workReasonByMeterUnitList; set => SetProperty(ref _workReasonByMeterUnitList, value); }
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
        IEnumerable<SelectableItemViewModel<BuildStatus>> aa =
            [.. Enum.GetValues<BuildStatus>().Order().Select(i =>
             new SelectableItemViewModel<BuildStatus>
                 (i.GetDisplayAttributeInfo(DisplayAttrType.Title_Short), false, i))];
        BuildStatusList.AddRange(aa);
        SelectedBuildStatus = BuildStatusList.FirstOrDefault();

        MeterPeriodList = Enum.GetValues<GumchimPeriod>();

        IEnumerable<SelectableItemViewModel<DisplayType>> bb =
            [.. Enum.GetValues<DisplayType>().Where(i => i != DisplayType.NULL).OrderDescending().Select(i =>
                new SelectableItemViewModel<DisplayType>
                    (i.GetDisplayAttributeInfo(DisplayAttrType.Title_Short), false, i))];
        RemoteUnitTypeList.AddRange(bb);
        SelectedRemoteUnitType = RemoteUnitTypeList.FirstOrDefault();

        RemoteUnitPeriodFilterTypeList = Enum.GetValues<RmPeriodFilterType>();
        // Every RemoteUnitUniqueIdType value is listed, in ascending order.
        RemoteUnitUniqueIdTypeList = Enum.GetValues<RemoteUnitUniqueIdType>().Order();

        IEnumerable<SelectableItemViewModel<MngType>> cc =
            [.. Enum.GetValues<MngType>().Where(i => i != MngType.UncheckedValue && i != MngType.IGNORED).OrderBy(i => i.GetDisplayAttributeInfo(DisplayAttrType.Title_Short)).Select(i =>
                new SelectableItemViewModel<MngType>
                    (i.GetDisplayAttributeInfo(DisplayAttrType.Title_Short), false, i))];
        // A new collection with IGNORED as its only item. The sorted rest are appended after it.
        // This keeps IGNORED first no matter how the titles sort.
        ManagementTypeList = [new SelectableItemViewModel<MngType>(MngType.IGNORED.GetDisplayAttributeInfo(DisplayAttrType.Title_Short), false, MngType.IGNORED)];
        ManagementTypeList.AddRange(cc);
        // First() cannot throw, because IGNORED is always in the list.
        SelectedManagementType = ManagementTypeList.First();

        // NULL comes first in the fixed order, ahead of Reject and Accept.
        ProcessResultList = [MngRst.NULL, MngRst.Reject, MngRst.Accept];

        #region AS정보
        RequestResponseRegisterTypeList = Enum.GetValues<BoardDmlType>();

        IEnumerable<SelectableItemViewModel<AsReqDateType>> dd =
            [.. Enum.GetValues<AsReqDateType>().Where(i => i != AsReqDateType.NULL).Order().Select(i =>
                new SelectableItemViewModel<AsReqDateType>(i.GetDisplayAttributeInfo(DisplayAttrType.Title_Short), false, i))];
        // Each list is replaced with a fresh collection before filling. Items from an earlier
        // assignment therefore do not carry over.
        ASRequestDateTypeList = [];
        ASRequestDateTypeList.AddRange(dd);
        SelectedASRequestDateType = ASRequestDateTypeList.FirstOrDefault();

        IEnumerable<SelectableItemViewModel<AsType>> ee =
            [.. new List<AsType> { AsType.NULL, AsType.REMOTEUNIT, AsType.METERUNIT, AsType.ETC }.Select(i =>
                new SelectableItemViewModel<AsType>(i.GetDisplayAttributeInfo(DisplayAttrType.Title_Short), false, i))];
        ASRequestTypeList = [];
        ASRequestTypeList.AddRange(ee);
        SelectedASRequestType = ASRequestTypeList.FirstOrDefault();

        // Fixed order with NULL first. The same pattern is used for work and complaint results
        // below.
        ASProcessResultList = [AsStatus.NULL, AsStatus.Waiting, AsStatus.Accept, AsStatus.Completion, AsStatus.Cancellation];
        #endregion
        #region 작업완료
        IEnumerable<SelectableItemViewModel<WorkReqDateType>> ff =
            [.. Enum.GetValues<WorkReqDateType>().Where(i => i != WorkReqDateType.NULL).Order().Select(i =>
                new SelectableItemViewModel<WorkReqDateType>(i.GetDisplayAttributeInfo(DisplayAttrType.Title_Short), false, i))];
        WorkRequestDateTypeList = [];
        WorkRequestDateTypeList.AddRange(ff);
        SelectedWorkRequestDateType = WorkRequestDateTypeList.FirstOrDefault();

        IEnumerable<SelectableItemViewModel<WorkItemType>> gg =
            [.. Enum.GetValues<WorkItemType>().Where(i => i != WorkItemType.NULL).Order().Select(i =>
                new SelectableItemViewModel<WorkItemType>(i.GetDisplayAttributeInfo(DisplayAttrType.Title_Short), false, i))];
        WorkRequestTypeList = [];
        WorkRequestTypeList.AddRange(gg);
        SelectedWorkRequestType = WorkRequestTypeList.FirstOrDefault();

        WorkProcessResultList = [WorkStatus.NULL, WorkStatus.Waiting, WorkStatus.Accept, WorkStatus.Completion, WorkStatus.Cancellation];
        #endregion
        #region 민원
        IEnumerable<SelectableItemViewModel<ComplaintItemType>> hh =
            [.. Enum.GetValues<ComplaintItemType>().Where(i => i != ComplaintItemType.NULL).Order().Select(
                i => new SelectableItemViewModel<ComplaintItemType>(
                    i.GetDisplayAttributeInfo(DisplayAttrType.Title_Short), false, i))];
        ComplaintManagementTypeList = [];
        ComplaintManagementTypeList.AddRange(hh);

        ComplaintProcessResultList = [ComplaintStatus.NULL, ComplaintStatus.Waiting, ComplaintStatus.Accept, ComplaintStatus.Completion, ComplaintStatus.Cancellation];
        #endregion
        #region 장치경보
        // ALL is put first by hand, and both ALL and NULL are filtered from the rest. This keeps
        // ALL from appearing twice, and NULL never appears. The selection that follows is
        // therefore ALL, the same as the field default.
        List<DeviceAlarmStatus> DeviceAlarmStatusList_ =
        [
            DeviceAlarmStatus.ALL,
            .. Enum.GetValues<DeviceAlarmStatus>().Where(i => i != DeviceAlarmStatus.ALL && i != DeviceAlarmStatus.NULL)
        ];
        DeviceAlarmStatusList = DeviceAlarmStatusList_;
        SelectedDeviceAlarmStatus = DeviceAlarmStatusList.FirstOrDefault();
        #endregion

        #region 요청/대응
        IEnumerable<SelectableItemViewModel<ReqDateType>> rr =
            [.. Enum.GetValues<ReqDateType>().Where(i => i != ReqDateType.NULL).Order().Select(i =>
                new SelectableItemViewModel<ReqDateType>(i.GetDisplayAttributeInfo(DisplayAttrType.Title_Short), false, i))];
        RequestDateTypeList = [];
        RequestDateTypeList.AddRange(rr);
        SelectedRequestDateType = RequestDateTypeList.FirstOrDefault();

        IEnumerable<SelectableItemViewModel<TaskType>> tt =
            [.. new List<TaskType>{TaskType.RemoteUnit, TaskType.Gumchim, TaskType.Etc, TaskType.AMI}.Select(i =>
                new SelectableItemViewModel<TaskType>(i.GetDisplayAttributeInfo(DisplayAttrType.Title_Short), false, i))];
        RequestTypeList = [];
        RequestTypeList.AddRange(tt);
        SelectedRequestType = RequestTypeList.FirstOrDefault();

        IEnumerable<SelectableItemViewModel<ReqTaskStatus>> vv =
            [.. new List<ReqTaskStatus> {ReqTaskStatus.Waiting, ReqTaskStatus.InProgress, ReqTaskStatus.Completed}.Select(i =>
                new SelectableItemViewModel<ReqTaskStatus>(i.GetDisplayAttributeInfo(DisplayAttrType.Title_Short), false, i))];
        RequestResultList = [];
        RequestResultList.AddRange(vv);
        SelectedRequestResult = RequestResultList.FirstOrDefault();

        #endregion
    }
}
