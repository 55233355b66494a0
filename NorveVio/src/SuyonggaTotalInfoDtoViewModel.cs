/*
 * Holds everything shown for one Suyongga record as bindable properties: customer, meter, remote
 * unit, project, company, location, metering results, alarm, maintenance, after-service, work
 * board, complaint and bookmark data. Nearly every property stores its value through the base
 * class's SetProperty. A few setters derive a second value only when SetProperty returns true: the
 * site name, the city display, the bookmark status, the freezing flag and the
 * operation-unavailable flag. The InterestGroupInfo setter also pushes its value into
 * SuyonggaInfo. Many sections carry a paired IsChangedBy flag that this class only stores.
 * Destroyed calls Dispose, and the Dispose(bool) override releases the held view models in an
 * order that keeps InterestGroupInfo's setter from throwing, then calls the base.
 */
using LanvoRix;
using FensaTia;
using PellaRen;
using ObvoTo;
using JalbeNex;
using AlraVio;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Threading.Tasks;
using System.Windows.Media.Animation;

namespace NorveVio
{
    /// <summary>
    /// Builds on ServiceBaseViewModel, from which it takes SetProperty, WhoAmI, InitiaizeVM,
    /// LoadAsync, Destroyed, Dispose(bool) and disposedValue. It declares IBookMark next to its own
    /// bookmark fields. Apart from the handful of derived setters, it performs no loading or
    /// computing of its own.
    /// </summary>
    public class SuyonggaTotalInfoDtoViewModel : ServiceBaseViewModel, IBookMark
    {

        #region [ Constructor Section ]
        /// <summary>
        /// parentViewModel defaults to null, so an instance can be created on its own; the value
        /// goes to the base constructor unchanged. Apart from the field initialisers, nothing is
        /// built here, so every reference property except the four metering-result objects starts
        /// null.
        /// </summary>
        public SuyonggaTotalInfoDtoViewModel( ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            // Every instance gets the same fixed label in the base's WhoAmI, whatever its parent.
            WhoAmI = "수용가  종합 정보 DTO VM";
        }
        #endregion

        #region [ Field Section ]

        /// <summary>
        /// 싱크정보를 요청해 준 DTO 정보를 저장해 둔다. 응답을 줄때 다시 넣어주어서 응답 정보를 대조 할수 있도록....
        /// mobile에서 싱크요청에 대한 응답을 기다린다..
        /// </summary>
        private TargetInfo _originalTargetInfo;

        /// <summary>
        /// Backing store for CustomerSite. Its setter also refreshes _customerSiteName, so both
        /// should be written through their properties to stay in step.
        /// </summary>
        private LanvoRix.ServerCode _customerSite;
        /// <summary>
        /// Text derived from _customerSite by GetDisplayAttributeInfo. It can also be written
        /// directly through CustomerSiteName, and then holds whatever was written last.
        /// </summary>
        private String _customerSiteName;

        /// <summary>
        /// Each IsChangedBy flag in this class pairs with one section of data. The class only
        /// stores these flags and notifies on them; no setter here raises them, so the code that
        /// edits the paired value decides when they turn true and when they go back to false.
        /// </summary>
        private bool _isChangedByCustomerSite;

        /// <summary>
        /// Backing store for RequestStatus: plain storage with change notification and no derived
        /// values.
        /// </summary>
        private LanvoRix.RequestStatus _requestStatus;

        /// <summary>
        /// A flag for the whole record. It is not computed from the per-section IsChangedBy flags,
        /// so raising one of those does not raise this one.
        /// </summary>
        private bool _isChangedBySuyonggaTotalInfo;
      
        /// <summary>
        /// Main Suyongga record. InterestGroupInfo's setter writes into it and throws when it is
        /// null. Dispose therefore clears InterestGroupInfo before disposing this object.
        /// </summary>
        private SuyonggaInfoDtoViewModel _suyonggaInfo;
        /// <summary>
        /// Change flag for SuyonggaInfo. Replacing SuyonggaInfo does not set it.
        /// </summary>
        private bool _isChangedBySuyonggaInfo;


        /// <summary>
        /// A second instance of the same type as _suyonggaInfo, held, flagged and disposed
        /// separately. Nothing here links the two references.
        /// </summary>
        private SuyonggaInfoDtoViewModel _suyonggaInfoByMeterUnitProject;
        private bool _isChangedBySuyonggaInfoByMeterUnitProject;

        /// <summary>
        /// Project-level Suyongga data. Dispose only drops this reference and makes no Dispose call
        /// on it.
        /// </summary>
        private ProjectSuyonggaInfoDtoViewModel _projectSuyonggaInfo;
        private bool _isChangedByProjectSuyonggaInfo;


        // 행정구역 관련 
        private CommonCodeInfo _cityCdInfo;
      
        /// <summary>
        /// Change flag for CityCdInfo. Setting CityCdInfo does not raise it.
        /// </summary>
        private bool _isChangedByCityCdInfo ;

        /// <summary>
        /// Cached MstName of _cityCdInfo, refreshed by the CityCdInfo setter. It is null whenever
        /// no city code is set.
        /// </summary>
        private String _cityCdInfoDisplay;

        // 관심 그룹 정보
        private BookMarkGroupViewModel _interestGroupInfo;

        // 계량기 검침원 정보 
        private MeterManInfoDtoViewModel _meterManInfo;
        /// <summary>
        /// Change flag for MeterManInfo. The MeterManInfo setter leaves it untouched.
        /// </summary>
        private bool _isChangedByMeterManInfo;


        // 수용가 한계 상황 발생 정보 
        private TargetAlarmStatus _targetAlarmStatus;


        // 북마크 
        private int _userSeqenceID;
        /// <summary>
        /// Bookmark key kept as a string, next to the numeric _userSeqenceID and _bookmarkGroupID.
        /// All bookmark fields are plain storage; only _isBookmarked drives another field.
        /// </summary>
        private String _bookmarkID;

        /// <summary>
        /// Kept in step with _bookMarkStat by the IsBookmarked setter: true maps to
        /// BookMarkStatus.YES and false to BookMarkStatus.NO.
        /// </summary>
        private bool _isBookmarked;
        /// <summary>
        /// Starts at NO to match _isBookmarked's default of false. Writing BookMarkStat directly
        /// does not change _isBookmarked, so the pair can drift if set that way.
        /// </summary>
        private BookMarkStatus _bookMarkStat = BookMarkStatus.NO;

        private string _displayName;
        private string _bookmarkType;
        private string _bookmarkDesc;
        private string _bookmarkMemo;

        /// <summary>
        /// Numeric group key that sits beside _bookmarkGroupName. Neither is derived from
        /// _interestGroupInfo or pushed into it.
        /// </summary>
        private int _bookmarkGroupID;
        private string _bookmarkGroupName;

        /// <summary>
        /// Selection flag with no link to bookmark status.
        /// </summary>
        private bool _isChecked;
        private string _bookmarkSearchKeyword;

        // 계량기 정보 
       
        private MeterUnitInfoDtoViewModel _meterUnitInfo;
        /// <summary>
        /// Change flag for MeterUnitInfo. Replacing MeterUnitInfo does not raise it.
        /// </summary>
        private bool _isChangedByMeterUnitInfo;

        /// <summary>
        /// Meter caliber data with no change flag of its own. Dispose disposes it along with the
        /// other meter view models.
        /// </summary>
        private MeterCaliberInfoDtoViewModel _meterCaliberInfo;

        /// <summary>
        /// Meter model data. Dispose disposes it before dropping the reference.
        /// </summary>
        private MeterUnitModelInfoDtoViewModel _meterModelInfo;
        /// <summary>
        /// Change flag paired with MeterModelInfo, stored without being derived.
        /// </summary>
        private bool _isChangedByMeterModelInfo;

        /// <summary>
        /// Backing store for IsCalibrationCodeByFaucetClosure. A change to true also forces
        /// _isOperationNotAvailable to true through the setter.
        /// </summary>
        private bool _isCalibrationCodeByFaucetClosure;
        /// <summary>
        /// Change flag paired with IsCalibrationCodeByFaucetClosure. That property's setter does
        /// not raise it.
        /// </summary>
        private bool _isChangedByIsCalibrationCodeByFaucetClosure;

        /// <summary>
        /// AMR 타입에 관한 결과 
        /// AMR이 아닌 타입일때는 true, AMR이면 false 으로 표시하면 된다..!!
        /// </summary>
        private bool _isMeterTypeByAMR;
        /// <summary>
        /// Change flag paired with IsMeterTypeByAMR. The IsMeterTypeByAMR setter does not touch it.
        /// </summary>
        private bool _isChangedByIsMeterTypeByAMR;

        /// <summary>
        /// DB에서 계산된 값은 아니지만, 연산으로서 처리되는 부분이다, 
        /// DB나 연동해서 얻을대가 아니므로, 그냥 member 로서 설정만 해준다.
        /// IsCalibrationCodeByFaucetClosure, IsMeterTypeByAMR조건으로 인해서 정보를 조회해 볼수 없다.
        /// </summary>
        private bool _isOperationNotAvailable ;


        // 수용가의 계량기 별 작업 결과 정보
        private MeterUnitInstallResultInfoDtoViewModel _meterModelInstallRstInfo;



        // 원격 검침  값은 
        private RemoteUnitInfoDtoViewModel _remoteUnitInfo;
        /// <summary>
        /// Change flag for RemoteUnitInfo. Replacing RemoteUnitInfo leaves it unchanged.
        /// </summary>
        private bool _isChangedByRemoteUnitInfo;


        // 통신 비용에 대한 사용한 이력 
        private HistoryByRmUnitTerminatedDtoViewModel _terminatedRmUnitDataInfo;

        // 통신사 비용 정보 
        private CommChargeInfoDtoViewModel _commChargeInfo;

        // 원격 검침 회사 정보 
        private CompanyInfoDtoViewModel _companyInfoDtoInfo;
        /// <summary>
        /// Change flag for CompanyInfoDtoInfo, stored as given.
        /// </summary>
        private bool _isChangedByCompanyInfoDtoInfo;

        // 통신사 정보 
        private CompanyInfoDtoViewModel _companyTypeDtoInfo;
        /// <summary>
        /// Change flag for CompanyTypeDtoInfo, a second company reference of the same type as
        /// _companyInfoDtoInfo.
        /// </summary>
        private bool _isChangedByCompanyTypeDtoInfo;

        // 원격 검침기에 대한 결과 
        private RemoteUnitUploadInfoDtoViewModel _remoteUnitUploadInfo;



        // 통신 누락(redis_1 blob 테이블 에서 0504와 0506 데이터로 바이트 수가 1804 로 맞지 않는 DATA를 모아 (원격 검침기 기준 정보 )
        private RemoteUnitUnidentifiedReceiveDataDtoViewModel _remoteUnitUnidentifiedReceiveDataDtoVM;


        /// <summary>
        /// 원격 검침 UPLOAD 결과 정보
        /// </summary>
        private int _rmunitUploadRegisterCount;

        /// <summary>
        /// Change flag paired with the upload register count. Setting the count does not raise it.
        /// </summary>
        private bool _isChangedByRmunitUploadRegisterCount;

        /// <summary>
        /// 무시 건수, 
        /// 원격 검침 업로드 결과가 무시 건이 있는 경우 발생함 
        /// 원격 검침기 에 63020409 다시 값들이 업로드 된다. 
        /// </summary>
        private int _ignoreCount;
        /// <summary>
        /// Change flag paired with the ignore count, stored without being derived.
        /// </summary>
        private bool _isChangedByIgnoreCount;

        /// <summary>
        /// 원격 검침기 기준의 통신 이력 
        /// </summary>
        private List<CommunicationHistoryTotalDtoViewModel> _commHistoryList;

        /// <summary>
        /// 단일 정보 
        /// </summary>
        private CommunicationHistoryTotalDtoViewModel _commHistory;

        /// <summary>
        /// 원격 검침기 회수 정보 
        /// </summary>
        private RmUnitCancelExportInfoExtensionDtoViewModel _rmUnitCancelExportInfoExtensionDtoVM;
        /// <summary>
        /// Row-level companion of _rmUnitCancelExportInfoExtensionDtoVM. Dispose only drops both
        /// references; it does not dispose them.
        /// </summary>
        private RmUnitCancelRowDtoViewModel _rmUnitCancelRowDtoViewModel;

        // 프로젝트 정보 
        private ProjectInfoDtoViewModel _projectInfo;
        /// <summary>
        /// Change flag for ProjectInfo. The ProjectInfo setter does not raise it.
        /// </summary>
        private bool _isChangedByProjectInfo;

        // 프로젝트와 원격 검침기 기준의 회사 정보 
        private ProjectCompanyInfoDtoViewModel _projectCompanyInfo;
        /// <summary>
        /// Change flag for ProjectCompanyInfo, held apart from the meter-unit variant below.
        /// </summary>
        private bool _isChangedByProjectCompanyInfo;

        // 프로젝트와 계량기 기준의 회사 정보 
        private ProjectCompanyInfoDtoViewModel _projectCompanyInfoByMeterUnit;
        /// <summary>
        /// Change flag for ProjectCompanyInfoByMeterUnit. The two project-company references share
        /// a type but are flagged separately.
        /// </summary>
        private bool _isChangedByProjectCompanyInfoByMeterUnit;


        /// <summary>
        ///  원격 검침기 회사 정보
        /// </summary>
        private CompanyInfoDtoViewModel _remoteUnitAsCompanyInfo;
        /// <summary>
        /// Change flag for RemoteUnitAsCompanyInfo, stored as given.
        /// </summary>
        private bool _isChangedByRemoteUnitAsCompanyInfo;


        /// <summary>
        ///  계량기 회사 정보
        /// </summary>
        private CompanyInfoDtoViewModel _meterUnitAsCompanyInfo;
        /// <summary>
        /// Change flag for MeterUnitAsCompanyInfo, independent of the remote-unit company flag.
        /// </summary>
        private bool _isChangedByMeterUnitAsCompanyInfo;


        // 좌표 정보 
        private LocGovCodeInfoDtoViewModel _locGovCodeInfo;
        /// <summary>
        /// _locGovCodeInfo and _bLocGovCodeInfo share a type but are bound, flagged and disposed
        /// independently.
        /// </summary>
        private bool _isChangedByLocGovCodeInfo;


        // 좌표 정보 
        private LocGovCodeInfoDtoViewModel _bLocGovCodeInfo;
        /// <summary>
        /// Change flag for BLocGovCodeInfo. Setting the code info does not raise it.
        /// </summary>
        private bool _isChangedByBLocGovCodeInfo;


        // 좌표 정보 
        private BlockInfoDtoViewModel _blockInfo;
        /// <summary>
        /// _blockInfo and _smallBlockInfo share a type but are handled independently; Dispose
        /// disposes both.
        /// </summary>
        private bool _isChangedByBlockInfo;


        // 좌표 정보 
        private BlockInfoDtoViewModel _smallBlockInfo;
        /// <summary>
        /// Change flag for SmallBlockInfo, stored without being derived.
        /// </summary>
        private bool _isChangedBySmallBlockInfo;


        //  시스템 로그 - 지침 통신 결과에 대한 정보
        private MeteringResultDtoViewModel _meteringResultInfo 
            = new MeteringResultDtoViewModel(){DataType = MeteringResultDataType.DAY };  // 1 

        /// <summary>
        /// The four metering-result objects are created with their DataType set up front. The main
        /// result gets DAY, this sub result HOUR, and the two item objects DAY and REALTIME.
        /// Bindings can therefore read them before any load. A setter may later replace any of
        /// them, and Dispose disposes and nulls all four.
        /// </summary>
        private MeteringResultDtoViewModel _meteringResultSubInfo
            = new MeteringResultDtoViewModel() { DataType = MeteringResultDataType.HOUR }; // 2 

        /// <summary>
        /// Per-Suyongga item, created up front with DataType DAY.
        /// </summary>
        private MeteringResultItemDtoViewModel _meteringResultItemInfoBySuyongga
            = new MeteringResultItemDtoViewModel() { DataType = MeteringResultDataType.DAY }; // 1 

        /// <summary>
        /// Real-time item, created up front with DataType REALTIME. It is disposed in Dispose like
        /// the other three.
        /// </summary>
        private MeteringResultItemDtoViewModel _meteringResultItemInfoByRealTime
           = new MeteringResultItemDtoViewModel() { DataType = MeteringResultDataType.REALTIME }; // 3 


        /// <summary>
        /// Extra usage-by-period data. It is plain storage and is only nulled in Dispose.
        /// </summary>
        private UsageByPeriodExtraItemDtoViewModel _usageByPeriodExtraInfo;


        /// <summary>
        /// Tax-month usage link history item. It is plain storage and is only nulled in Dispose.
        /// </summary>
        private TaxMonthUsageLinkHistoryItemDtoViewModel _taxMonthUsageLinkHistoryItem;

        /// <summary>
        /// Detail item that sits beside _taxMonthUsageLinkHistoryItem. The two are not linked here.
        /// </summary>
        private TaxMonthUsageLinkHistoryDetailItemDtoViewModel _taxMonthUsageLinkHistoryDetailItem;

        /// <summary>
        /// Monthly charge link history item. Dispose drops the reference without a Dispose call.
        /// </summary>
        private MonthlyChargeLinkHistoryItemDtoViewModel _monthlyChargeLinkHistoryItem;

        // 알림 정보 
        private DateTime _alertAbnormalAlarmStatusDateTime;
        /// <summary>
        /// Together with the DateTime above, these alert fields describe one abnormal-alarm entry.
        /// Each is stored independently, so updating one does not refresh the others.
        /// </summary>
        private AlarmType _alertAbnormalAlarmStatusAlarmType      ;
        private string _alertAbnormalAlarmStatusType              ;
        private SettingTypeDetail _alertAbnormalAlarmStatusSettingTypeDetail ;
        /// <summary>
        /// Threshold and message texts are held as strings and never parsed or checked in this
        /// class.
        /// </summary>
        private string _alertAbnormalAlarmStatusDetectionThreshold;
        private string _alertAbnormalAlarmStatusDetectionMessage  ;
        private string _alertAbnormalAlarmStatusActionMessage     ;
        /// <summary>
        /// The three alarm-status sequences are held as IEnumerable. They are never enumerated or
        /// copied here and are only nulled in Dispose.
        /// </summary>
        private IEnumerable<DeviceAlarmStatus> _alertAbnormalAlarmStatusByDeviceAlarmStatusList;
        private IEnumerable<AbnormalUsedType> _alertAbnormalAlarmStatusByAbnormalUsedTypeList;
        private IEnumerable<CommStatusType> _alertAbnormalAlarmStatusByCommStatusTypeList;


        // 수용가 유지보수 정보 
        private bool _isHistoryBySuyonggaMaintenanceDataChanged;
        /// <summary>
        /// Suyongga maintenance history. Dispose drops this reference without calling Dispose on
        /// it.
        /// </summary>
        private HistoryBySuyonggaMaintenanceDtoViewModel _historyBySuyonggaMaintenance;
        /// <summary>
        /// Change flag paired with HistoryBySuyonggaMaintenance. It is separate from
        /// _isHistoryBySuyonggaMaintenanceDataChanged, and neither is derived here.
        /// </summary>
        private bool _isChangedByHistoryBySuyonggaMaintenance;

        // 원격 검침기 유지보수 정보 
        private bool _isHistoryByRmUnitMaintenanceDataChanged;

        // 수용가 관련 이미지 썸네일 
        private IEnumerable<FileInfoViewModel> _historyBySuyonggaMaintenanceThumbnailList;
        /// <summary>
        /// Second thumbnail sequence, kept apart from the Suyongga one. Dispose disposes each
        /// element, clears the sequence when it is an IList, and drops it.
        /// </summary>
        private IEnumerable<FileInfoViewModel> _historyBySuyonggaMaintenanceThumbnailByMeterUnitList;
        
        // URL 값을 리턴해 주고 있는지 여부 
        // true 일때는 원격 검침기 연동 URL 이고, false 일때는 수용가 URL
        private Boolean? _isRemoteUnitThumbnail;

        /// <summary>
        /// Remote-unit maintenance history. Dispose only drops the reference.
        /// </summary>
        private HistoryByRmUnitMaintenanceDtoViewModel _historyByRmUnitMaintenance;
        /// <summary>
        /// Remote-unit recall history. Dispose only drops the reference.
        /// </summary>
        private HistoryByRmUnitRecallDtoViewModel _historyByRmUnitRecall;

        /// <summary>
        /// Meter-unit maintenance history. Dispose nulls it without a Dispose call.
        /// </summary>
        private HistoryByMeterUnitMaintenanceDtoViewModel _historyByMeterUnitMaintenance;
        /// <summary>
        /// Freezing history. Its setter keeps _isHistoryByMeterUnitFreezing equal to whether this
        /// is non-null.
        /// </summary>
        private HistoryByMeterUnitFreezingDtoViewModel _historyByMeterUnitFreezing;
        /// <summary>
        /// Starts false, matching the initially null freezing history.
        /// </summary>
        private bool _isHistoryByMeterUnitFreezing = false;

        // 유지관리 정보에 변경이 있는지 여부 
        private bool _hasMaintenanceChange;


        // 계량기 유지관리의 배정 메모 정보  
        private String _meterUnitJobHistoryMemo = null;

        // 수용가 사진 본 결과보기 
        private SuyonggaPhotoOutputItemDtoViewModel _suyonggaPhotoOutputItem;

        

        /// <summary>
        /// Second photo output item of the same type as _suyonggaPhotoOutputItem, held as an
        /// independent reference.
        /// </summary>
        private SuyonggaPhotoOutputItemDtoViewModel _suyonggaPhotoOutputItem2;


        /// <summary>
        /// 원격 검침기 변경 정보에 대한 사항 enum 
        /// </summary>
        private RmTargetChangeType _remoteTargetChangeType;

        // 이직시 인수인계 정보 
        private AfterServiceItemDtoViewModel _afterServiceItemLoadaram;
        /// <summary>
        /// After-service items come in several variants: Loadaram, current, NotDone, a NotDone
        /// list, Edit and, further down, Info. Each is a separate reference, so assigning one does
        /// not affect the others.
        /// </summary>
        private AfterServiceItemDtoViewModel _afterServiceItem;
        private AfterServiceItemDtoViewModel _afterServiceItemNotDone;
        private IEnumerable<AfterServiceItemDtoViewModel> _afterServiceItemNotDoneList;
        /// <summary>
        /// Backing store for AfterServiceItemEdit, kept under the name _aterServiceItemEdit.
        /// </summary>
        private AfterServiceItemDtoViewModel _aterServiceItemEdit;


        // 작업 결과 정보
        private WorkBoardItemDtoViewModel _workBoardItemLoadaram;
        /// <summary>
        /// Work-board items follow the same split as the after-service ones: Loadaram, current,
        /// NotDone and Edit.
        /// </summary>
        private WorkBoardItemDtoViewModel _workBoardItem;
        private WorkBoardItemDtoViewModel _workBoardItemNotDone;
        private WorkBoardItemDtoViewModel _workBoardItemEdit;

        // 민원 정보 
        private ComplaintItemDtoViewModel _complaintItemLoadaram;
        /// <summary>
        /// Complaint items use the same four-way split, each as an independent reference.
        /// </summary>
        private ComplaintItemDtoViewModel _complaintItem;
        private ComplaintItemDtoViewModel _complaintItemNotDone;
        private ComplaintItemDtoViewModel _complaintItemEdit;

        // 관리자 관점 사용자 별 /수용가 별 알림 제외 설정 정보 
        private DeviceAlarmExceptSettingItemDtoViewModel _deviceAlarmExceptSettingItem;


        // 수용가 관단 원격 검침 수행 정보 
        private CommunicationStatusType _communicationStatusType;

        #region [ 원격 검침 에 대한 정보 ]
        // 원격 검침 기준의 최종 통신 상태 
        private CommStatusType _commStatusType;

        // 최종 통신 일시(graph 데이터 확인 불가한 경우 최종 통신 일시를 제공할수 없다. )
        private DateTime? _lastReceiveDate;

        // 최종 검침 일시 ( 원격 검침은 통신일시와 최종 검침 일시가 동일하게 매핑되어진다. API 문서 참조 )
        private DateTime? _lastMeterDate;

        // 최초 검침 값 ( 원격 검침은 최종 검침값과 최초 검침 일시가 동일하게 매핑되어진다. API 문서 참조 )
        private double? _lastMeterValue;

        // 연속 이상 조회 횟수 (idx: 2,3의 횟수 ) 
        private int _abnormalContinuousCount;

        /// <summary>
        /// Free-text note, stored as given, with no link to the communication fields around it.
        /// </summary>
        private string _recoveryNote;

        #endregion

        #region [ 조회 범위와 통신 상태에 대한 정보 ] 


        /// <summary>
        /// 금일 기준의 전일 통신률 정보 
        /// </summary>
        private double? _yesterDayCommunicationRate;


        /// <summary>
        /// 연속 통신 이상이 발생된 최초 발생 일시에 대한 정보 제공 
        /// </summary>
        private DateTime? _commOverFirstDateTime;

        #endregion


        /// <summary>
        /// 공동작업자 정보 _ 수용가 유지관리 원격검침기 배정 이력 
        /// </summary>
        private List<UserBasicData> _meterWorkAllocList;

        /// <summary>
        /// A further after-service reference, separate from the variants listed earlier.
        /// </summary>
        private AfterServiceItemDtoViewModel _afterServiceItemInfo;

        /// <summary>
        /// Project prohibit data. Dispose disposes it as well as nulling it.
        /// </summary>
        private SuyonggaProjectProhibitInfoDtoViewModel _projectProhibitInfo;
        /// <summary>
        /// Change flag for ProjectProhibitInfo, stored without being derived.
        /// </summary>
        private bool _isChangedByProjectProhibitInfo;

        /// <summary>
        /// Re-registration site data. Dispose does not clear it.
        /// </summary>
        private ReRegistSiteInfoItemDtoViewModel _reRegistSiteInfo;
        /// <summary>
        /// Change flag for ReRegistSiteInfo, raised only by direct assignment.
        /// </summary>
        private bool _isChangedByReRegistSiteInfo;

        /// <summary>
        /// Integer filter keys. They default to 0 and nothing in this class reads them.
        /// </summary>
        private int _projectIdAsFilter;
        private int _projectCompanyMapIdAsFilter;

        #endregion

        #region [ Property Section ]

        /// <summary>
        /// 싱크정보를 요청해 준 DTO 정보를 저장해 둔다. 응답을 줄때 다시 넣어주어서 응답 정보를 대조 할수 있도록....
        /// mobile에서 싱크요청에 대한 응답을 기다린다..
        /// </summary>
        public TargetInfo OriginalTargetInfo { 
            get => _originalTargetInfo;
            // Plain storage with notification. Dispose clears it to null near the start of
            // teardown.
            set => SetProperty(ref _originalTargetInfo, value);
        }
   
        public LanvoRix.ServerCode CustomerSite
        {
            // The name is recomputed only when SetProperty returns true. Assigning the same site
            // again leaves CustomerSiteName as it is, even if it was overwritten directly in
            // between.
            set { if (SetProperty(ref _customerSite, value))
                {
                    // Goes through the CustomerSiteName property rather than the field, so the
                    // derived name raises its own change notification.
                    CustomerSiteName = _customerSite.GetDisplayAttributeInfo();
                } }
            get => _customerSite;
        }
        /// <summary>
        /// Also settable from outside; the next real change of CustomerSite overwrites whatever was
        /// stored here.
        /// </summary>
        public String CustomerSiteName { set => SetProperty(ref _customerSiteName, value);
            get => _customerSiteName;}


        /// <summary>
        /// Paired change flag for the site. The CustomerSite setter does not raise it.
        /// </summary>
        public bool IsChangedByCustomerSite { set => SetProperty(ref _isChangedByCustomerSite, value);
            get => _isChangedByCustomerSite; }

        public LanvoRix.RequestStatus RequestStatus { set => SetProperty(ref _requestStatus, value);
            get => _requestStatus; }


        public bool IsChangedBySuyonggaTotalInfo
        {
            get => _isChangedBySuyonggaTotalInfo;
            set => SetProperty(ref _isChangedBySuyonggaTotalInfo, value);
        }

  
        // 수용가 정보 
        public SuyonggaInfoDtoViewModel SuyonggaInfo
        {
            // Replacing SuyonggaInfo does not copy the current InterestGroupInfo into the new
            // instance. Only a later change of InterestGroupInfo writes BookMarkGroup again.
            set => SetProperty(ref _suyonggaInfo, value);
            get => _suyonggaInfo;
        }
        // isChangedBySuyonggaInfo
        public bool IsChangedBySuyonggaInfo
        {
            get => _isChangedBySuyonggaInfo;
            set => SetProperty(ref _isChangedBySuyonggaInfo, value);
        }


        public SuyonggaInfoDtoViewModel SuyonggaInfoByMeterUnitProject
        {
            set => SetProperty(ref _suyonggaInfoByMeterUnitProject, value);
            get => _suyonggaInfoByMeterUnitProject;
        }

        public bool IsChangedBySuyonggaInfoByMeterUnitProject
        {
            get => _isChangedBySuyonggaInfoByMeterUnitProject;
            set => SetProperty(ref _isChangedBySuyonggaInfoByMeterUnitProject, value);
        }

        public ProjectSuyonggaInfoDtoViewModel ProjectSuyonggaInfo
        {
            set => SetProperty(ref _projectSuyonggaInfo, value);
            get => _projectSuyonggaInfo;
        }

        public bool IsChangedByProjectSuyonggaInfo
        {
            get => _isChangedByProjectSuyonggaInfo;
            set => SetProperty(ref _isChangedByProjectSuyonggaInfo, value);
        }


        public CommonCodeInfo CityCdInfo
        {
            set {
                // Only a real change re-derives CityCdInfoDisplay. The null-conditional makes a
                // null code yield a null display instead of throwing. Example: setting a code
                // whose MstName is "A" makes CityCdInfoDisplay "A"; setting null afterwards makes
                // it null.
                if (SetProperty(ref _cityCdInfo, value) )
                {
                    CityCdInfoDisplay = _cityCdInfo?.MstName;
                }
            }
            get => _cityCdInfo;
        }

		public bool IsChangedByCityCdInfo
		{
            get => _isChangedByCityCdInfo;
            set => SetProperty(ref _isChangedByCityCdInfo , value);
		}

        public String CityCdInfoDisplay
        {
            set => SetProperty(ref _cityCdInfoDisplay, value);
            get => _cityCdInfoDisplay;
        }
        public BookMarkGroupViewModel InterestGroupInfo
        {
            set
            {
                // The group is pushed into SuyonggaInfo only when SetProperty returns true.
                // Assigning the same group again does nothing, even when SuyonggaInfo is null.
                if (SetProperty(ref _interestGroupInfo, value))
                {
                    // SuyonggaInfo must be set before a new group is assigned. Otherwise the
                    // setter throws after _interestGroupInfo has already taken the new value, so
                    // the field keeps it even though the call fails.
                    if (this.SuyonggaInfo != null)
                    {
                        this.SuyonggaInfo.BookMarkGroup = _interestGroupInfo;
                    }
                    else
                    {
                        // A plain Exception. Dispose clears InterestGroupInfo before touching
                        // SuyonggaInfo, so teardown avoids this branch as long as SuyonggaInfo is
                        // set at that moment.
                        throw new Exception("SuyonggaInfo is NULL");
                    }
                }
            }
            get => _interestGroupInfo;
        }
        // MeterManInfo
        // IsChangedByMeterManInfo
        public MeterManInfoDtoViewModel MeterManInfo
        {
            set => SetProperty(ref _meterManInfo, value);
            get => _meterManInfo;
        }
        public bool IsChangedByMeterManInfo
        {
            get => _isChangedByMeterManInfo;
            set => SetProperty(ref _isChangedByMeterManInfo, value);
        }

        /// <summary>
        /// 한계 상황 정보 
        /// </summary>
        public TargetAlarmStatus TargetAlarmStatus
        {
            set => SetProperty(ref _targetAlarmStatus, value);
            get => _targetAlarmStatus;
        }
        public int UserSeqenceID
        {
            set => SetProperty(ref _userSeqenceID, value);
            get => _userSeqenceID;
        }
        public string BookmarkID
        {
            set => SetProperty(ref _bookmarkID, value);
            get => _bookmarkID;
        }

		public bool IsBookmarked
		{
			// The status is derived only on a real change. Example: IsBookmarked = true sets
			// BookMarkStat to YES; a second true returns false from SetProperty and leaves
			// BookMarkStat as it is.
			set { if ( SetProperty(ref _isBookmarked, value))
				{
                    BookMarkStat = _isBookmarked ? BookMarkStatus.YES : BookMarkStatus.NO;
				} }
			get => _isBookmarked;
		}

        public BookMarkStatus BookMarkStat
        {
			// Writing this directly does not flow back into IsBookmarked.
			set => SetProperty(ref _bookMarkStat, value);
			get => _bookMarkStat;
        }

		public string DisplayName
        {
            set => SetProperty(ref _displayName, value);
            get => _displayName;
        }
        public string BookmarkType
        {
            set => SetProperty(ref _bookmarkType, value);
            get => _bookmarkType;
        }

        public string BookmarkDesc
        {
            set => SetProperty(ref _bookmarkDesc, value);
            get => _bookmarkDesc;
        }
        public string BookmarkMemo
        {
            set => SetProperty(ref _bookmarkMemo, value);
            get => _bookmarkMemo;
        }
        public int BookmarkGroupID
        {
            set => SetProperty(ref _bookmarkGroupID, value);
            get => _bookmarkGroupID;
        }
        public string BookmarkGroupName
        {
            set => SetProperty(ref _bookmarkGroupName, value);
            get => _bookmarkGroupName;
        }
        public bool IsChecked
        {
            set => SetProperty(ref _isChecked, value);
            get => _isChecked;
        }
        public string BookmarkSearchKeyword
        {
            set => SetProperty(ref _bookmarkSearchKeyword, value);
            get => _bookmarkSearchKeyword;
        }

        /// <summary>
        /// Meter unit data. Dispose disposes it before nulling.
        /// </summary>
        public MeterUnitInfoDtoViewModel MeterUnitInfo
        {
            set => SetProperty(ref _meterUnitInfo, value);
            get => _meterUnitInfo;
        }

        public bool IsChangedByMeterUnitInfo
        {
            get => _isChangedByMeterUnitInfo;
            set => SetProperty(ref _isChangedByMeterUnitInfo,value);
        }

        public MeterCaliberInfoDtoViewModel MeterCaliberInfo
        {
            set => SetProperty(ref _meterCaliberInfo, value);
            get => _meterCaliberInfo;
        }

        public MeterUnitModelInfoDtoViewModel MeterModelInfo
        {
            set => SetProperty(ref _meterModelInfo, value);
            get => _meterModelInfo;
        }
        // IsChangedByMeterModelInfo
        public bool IsChangedByMeterModelInfo
        {
            get => _isChangedByMeterModelInfo;
            set => SetProperty(ref _isChangedByMeterModelInfo, value);
        }



        public bool IsCalibrationCodeByFaucetClosure
        {
            set {
                // Only a change to true raises IsOperationNotAvailable. Switching back to false
                // leaves that flag as it was, because it is combined with |= and never cleared
                // here.
                if (SetProperty(ref _isCalibrationCodeByFaucetClosure, value))
                {
                    if (_isCalibrationCodeByFaucetClosure==true)
                    {
                        // Example: with IsOperationNotAvailable false, setting this to true makes
                        // it true; setting this back to false keeps it true.
                        IsOperationNotAvailable |= _isCalibrationCodeByFaucetClosure;
                    }
                }
            }
            get => _isCalibrationCodeByFaucetClosure;
        }
        public bool IsChangedByIsCalibrationCodeByFaucetClosure
        {
            get => _isChangedByIsCalibrationCodeByFaucetClosure;
            set => SetProperty(ref _isChangedByIsCalibrationCodeByFaucetClosure, value);
        }
        public bool IsMeterTypeByAMR
        {
            set {
                // Same rule with the opposite polarity: a change to false marks the operation
                // unavailable, and a change to true does nothing to it. Because the field starts
                // false, a first assignment of false raises the flag only if SetProperty returns
                // true for it.
                if (SetProperty(ref _isMeterTypeByAMR, value))
                {
                    if (_isMeterTypeByAMR==false)
                    {
                        // Inside this branch !_isMeterTypeByAMR is always true, so this line
                        // always sets IsOperationNotAvailable to true. Example: false after true
                        // raises the flag; a later true leaves it raised.
                        IsOperationNotAvailable |= !_isMeterTypeByAMR ;
                    }
                }
            }
            get => _isMeterTypeByAMR;
        }

        public bool IsChangedByIsMeterTypeByAMR
        {
            get => _isChangedByIsMeterTypeByAMR;
            set => SetProperty(ref _isChangedByIsMeterTypeByAMR, value);
        }
        

        public bool IsOperationNotAvailable
        {
            // Combined result of the two setters above. Setting it directly is the only way in
            // this class to turn it back to false.
            set => SetProperty(ref _isOperationNotAvailable, value);
            get => _isOperationNotAvailable;
        }


        public MeterUnitInstallResultInfoDtoViewModel MeterModelInstallRstInfo
        {
            set => SetProperty(ref _meterModelInstallRstInfo, value);
            get => _meterModelInstallRstInfo;
        }

        public RemoteUnitInfoDtoViewModel RemoteUnitInfo
        {
            // Remote unit data. Dispose only drops this reference.
            set => SetProperty(ref _remoteUnitInfo, value);
            get => _remoteUnitInfo;
        }
        public bool IsChangedByRemoteUnitInfo
        {
            get => _isChangedByRemoteUnitInfo;
            set => SetProperty(ref _isChangedByRemoteUnitInfo, value);
        }

        public HistoryByRmUnitTerminatedDtoViewModel  TerminatedRmUnitDataInfo
        {
            set => SetProperty(ref _terminatedRmUnitDataInfo, value);
            get => _terminatedRmUnitDataInfo;
        }

        public CommChargeInfoDtoViewModel CommChargeInfo
        {
            set => SetProperty(ref _commChargeInfo, value);
            get => _commChargeInfo;
        }
        public CompanyInfoDtoViewModel CompanyInfoDtoInfo
        {
            set => SetProperty(ref _companyInfoDtoInfo, value);
            get => _companyInfoDtoInfo;
        }
        // IsChangedByCompanyInfoDtoInfo
        public bool IsChangedByCompanyInfoDtoInfo
        {
            get => _isChangedByCompanyInfoDtoInfo;
            set => SetProperty(ref _isChangedByCompanyInfoDtoInfo, value);
        }
        public CompanyInfoDtoViewModel CompanyTypeDtoInfo
        {
            set => SetProperty(ref _companyTypeDtoInfo, value);
            get => _companyTypeDtoInfo;
        }
        // IsChangedByCompanyTypeDtoInfo
        public bool IsChangedByCompanyTypeDtoInfo
        {
            get => _isChangedByCompanyTypeDtoInfo;
            set => SetProperty(ref _isChangedByCompanyTypeDtoInfo, value);
        }

        public RemoteUnitUploadInfoDtoViewModel RemoteUnitUploadInfo
        {
            set => SetProperty(ref _remoteUnitUploadInfo, value);
            get => _remoteUnitUploadInfo;
        }

        public RemoteUnitUnidentifiedReceiveDataDtoViewModel RemoteUnitUnidentifiedReceiveDataDtoVM
        {
            set => SetProperty(ref _remoteUnitUnidentifiedReceiveDataDtoVM, value);
            get => _remoteUnitUnidentifiedReceiveDataDtoVM;
        }

        public int RmunitUploadRegisterCount
        {
            set => SetProperty(ref _rmunitUploadRegisterCount, value);
            get => _rmunitUploadRegisterCount;
        }

 
        public bool IsChangedByRmunitUploadRegisterCount
        {
            get => _isChangedByRmunitUploadRegisterCount;
            set => SetProperty(ref _isChangedByRmunitUploadRegisterCount, value);
        }

        public int IgnoreCount
        {
            set => SetProperty(ref _ignoreCount, value);
            get => _ignoreCount;
        }

        public bool IsChangedByIgnoreCount
        {
            get => _isChangedByIgnoreCount;
            set => SetProperty(ref _isChangedByIgnoreCount, value);
        }

        public List<CommunicationHistoryTotalDtoViewModel> CommHistoryList
        {
            // The list is exposed as a mutable List. Adding or removing items in place bypasses
            // SetProperty, so only replacing the whole list raises a change.
            set => SetProperty(ref _commHistoryList, value);
            get => _commHistoryList;
        }

        public CommunicationHistoryTotalDtoViewModel  CommHistory
        {
            set => SetProperty(ref _commHistory, value);
            get => _commHistory;
        }
        public RmUnitCancelExportInfoExtensionDtoViewModel RmUnitCancelExportInfoExtensionDtoVM {
            set => SetProperty(ref _rmUnitCancelExportInfoExtensionDtoVM, value);
            get => _rmUnitCancelExportInfoExtensionDtoVM;
        }
        public RmUnitCancelRowDtoViewModel RmUnitCancelRowDtoViewModel
        {
            set => SetProperty(ref _rmUnitCancelRowDtoViewModel, value);
            get => _rmUnitCancelRowDtoViewModel;
        }

        public ProjectInfoDtoViewModel ProjectInfo
        {
            set => SetProperty(ref _projectInfo, value);
            get => _projectInfo;
        }

        public bool IsChangedByProjectInfo
        {
            get => _isChangedByProjectInfo;
            set => SetProperty(ref _isChangedByProjectInfo, value);
        }

        public ProjectCompanyInfoDtoViewModel ProjectCompanyInfo
        {
            set => SetProperty(ref _projectCompanyInfo, value);
            get => _projectCompanyInfo;
        }
        // IsChangedByProjectCompanyInfo
        public bool IsChangedByProjectCompanyInfo
        {
            get => _isChangedByProjectCompanyInfo;
            set => SetProperty(ref _isChangedByProjectCompanyInfo, value);
        }

        public ProjectCompanyInfoDtoViewModel ProjectCompanyInfoByMeterUnit
        {
            set => SetProperty(ref _projectCompanyInfoByMeterUnit, value);
            get => _projectCompanyInfoByMeterUnit;
        }
        // IsChangedByProjectCompanyInfoByMeterUnit
        public bool IsChangedByProjectCompanyInfoByMeterUnit
        {
            get => _isChangedByProjectCompanyInfoByMeterUnit;
            set => SetProperty(ref _isChangedByProjectCompanyInfoByMeterUnit, value);
        }


        public CompanyInfoDtoViewModel RemoteUnitAsCompanyInfo
        {
            set => SetProperty(ref _remoteUnitAsCompanyInfo, value);
            get => _remoteUnitAsCompanyInfo;
        }
        // IsChangedByRemoteUnitAsCompanyInfo
        public bool IsChangedByRemoteUnitAsCompanyInfo
        {
            get => _isChangedByRemoteUnitAsCompanyInfo;
            set => SetProperty(ref _isChangedByRemoteUnitAsCompanyInfo, value);
        }


        
        public CompanyInfoDtoViewModel MeterUnitAsCompanyInfo
        {
            set => SetProperty(ref _meterUnitAsCompanyInfo, value);
            get => _meterUnitAsCompanyInfo;
        }
        // IsChangedByMeterUnitAsCompanyInfo
        public bool IsChangedByMeterUnitAsCompanyInfo
        {
            get => _isChangedByMeterUnitAsCompanyInfo;
            set => SetProperty(ref _isChangedByMeterUnitAsCompanyInfo, value);
        }



        public LocGovCodeInfoDtoViewModel LocGovCodeInfo
        {
            set => SetProperty(ref _locGovCodeInfo, value);
            get => _locGovCodeInfo;
        }

        public bool IsChangedByLocGovCodeInfo
        {
            get => _isChangedByLocGovCodeInfo;
            set => SetProperty(ref _isChangedByLocGovCodeInfo, value);
        }


        public LocGovCodeInfoDtoViewModel BLocGovCodeInfo
        {
            set => SetProperty(ref _bLocGovCodeInfo, value);
            get => _bLocGovCodeInfo;
        }

        public bool IsChangedByBLocGovCodeInfo
        {
            get => _isChangedByBLocGovCodeInfo;
            set => SetProperty(ref _isChangedByBLocGovCodeInfo, value);
        }

        public BlockInfoDtoViewModel BlockInfo
        {
            set => SetProperty(ref _blockInfo, value);
            get => _blockInfo;
        }


        public bool IsChangedByBlockInfo
        {
            get => _isChangedByBlockInfo;
            set => SetProperty(ref _isChangedByBlockInfo, value);
        }

        public BlockInfoDtoViewModel SmallBlockInfo
        {
            set => SetProperty(ref _smallBlockInfo, value);
            get => _smallBlockInfo;
        }

        public bool IsChangedBySmallBlockInfo
        {
            get => _isChangedBySmallBlockInfo;
            set => SetProperty(ref _isChangedBySmallBlockInfo, value);
        }

        public MeteringResultDtoViewModel MeteringResultInfo
        {
            set => SetProperty(ref _meteringResultInfo, value);
            // Replacing this drops the DAY-typed object created by the field initialiser, so a
            // replacement must carry its own DataType.
            get => _meteringResultInfo;
        }

        public MeteringResultDtoViewModel MeteringResultSubInfo
        {
            set => SetProperty(ref _meteringResultSubInfo, value);
            get => _meteringResultSubInfo;
        }

        public MeteringResultItemDtoViewModel MeteringResultItemInfoBySuyongga
        {
            set => SetProperty(ref _meteringResultItemInfoBySuyongga, value);
            get => _meteringResultItemInfoBySuyongga;
        }

        public MeteringResultItemDtoViewModel MeteringResultItemInfoByRealTime
        {
            set => SetProperty(ref _meteringResultItemInfoByRealTime, value);
            get => _meteringResultItemInfoByRealTime;
        }


        public UsageByPeriodExtraItemDtoViewModel UsageByPeriodExtraInfo
        {
            set => SetProperty(ref _usageByPeriodExtraInfo, value);
            get => _usageByPeriodExtraInfo;
        }
        public TaxMonthUsageLinkHistoryItemDtoViewModel TaxMonthUsageLinkHistoryItem
        {
            set => SetProperty(ref _taxMonthUsageLinkHistoryItem, value);
            get => _taxMonthUsageLinkHistoryItem;
        }
        public TaxMonthUsageLinkHistoryDetailItemDtoViewModel TaxMonthUsageLinkHistoryDetailItem
        {
            set => SetProperty(ref _taxMonthUsageLinkHistoryDetailItem, value);
            get => _taxMonthUsageLinkHistoryDetailItem;
        }

        public MonthlyChargeLinkHistoryItemDtoViewModel MonthlyChargeLinkHistoryItem
        {
            set => SetProperty(ref _monthlyChargeLinkHistoryItem, value);
            get => _monthlyChargeLinkHistoryItem;
        }



        /// <summary>
        /// A non-nullable DateTime, so an entry with no time reads as the default DateTime rather
        /// than null.
        /// </summary>
        public DateTime AlertAbnormalAlarmStatusDateTime
        {
            set => SetProperty(ref _alertAbnormalAlarmStatusDateTime, value);
            get => _alertAbnormalAlarmStatusDateTime;
        }

        public AlarmType AlertAbnormalAlarmStatusAlarmType
        {
            set => SetProperty(ref _alertAbnormalAlarmStatusAlarmType, value);
            get => _alertAbnormalAlarmStatusAlarmType;
        }
        public string AlertAbnormalAlarmStatusType
        {
            set => SetProperty(ref _alertAbnormalAlarmStatusType, value);
            get => _alertAbnormalAlarmStatusType;
        }


        public SettingTypeDetail AlertAbnormalAlarmStatusSettingTypeDetail
        {
            set => SetProperty(ref _alertAbnormalAlarmStatusSettingTypeDetail, value);
            get => _alertAbnormalAlarmStatusSettingTypeDetail;
        }
        public string AlertAbnormalAlarmStatusDetectionThreshold
        {
            set => SetProperty(ref _alertAbnormalAlarmStatusDetectionThreshold, value);
            get => _alertAbnormalAlarmStatusDetectionThreshold;
        }
        public string AlertAbnormalAlarmStatusDetectionMessage
        {
            set => SetProperty(ref _alertAbnormalAlarmStatusDetectionMessage, value);
            get => _alertAbnormalAlarmStatusDetectionMessage;
        }

        public string AlertAbnormalAlarmStatusActionMessage
        {
            set => SetProperty(ref _alertAbnormalAlarmStatusActionMessage, value);
            get => _alertAbnormalAlarmStatusActionMessage;
        }
        public IEnumerable<DeviceAlarmStatus> AlertAbnormalAlarmStatusByDeviceAlarmStatusList
        {
            set => SetProperty(ref _alertAbnormalAlarmStatusByDeviceAlarmStatusList, value);
            get => _alertAbnormalAlarmStatusByDeviceAlarmStatusList;
        }

        public IEnumerable<AbnormalUsedType> AlertAbnormalAlarmStatusByAbnormalUsedTypeList
        {
            set => SetProperty(ref _alertAbnormalAlarmStatusByAbnormalUsedTypeList, value);
            get => _alertAbnormalAlarmStatusByAbnormalUsedTypeList;
        }
        public IEnumerable<CommStatusType> AlertAbnormalAlarmStatusByCommStatusTypeList
        {
            set => SetProperty(ref _alertAbnormalAlarmStatusByCommStatusTypeList, value);
            get => _alertAbnormalAlarmStatusByCommStatusTypeList;
        }


        public bool IsHistoryBySuyonggaMaintenanceDataChanged
        { 
            // The DataChanged flags differ from the IsChangedBy pairs. None of them is set by any
            // code in this class.
            set => SetProperty(ref _isHistoryBySuyonggaMaintenanceDataChanged, value);
            get => _isHistoryBySuyonggaMaintenanceDataChanged;
        }

        public HistoryBySuyonggaMaintenanceDtoViewModel HistoryBySuyonggaMaintenance
        {
            set => SetProperty(ref _historyBySuyonggaMaintenance, value);
            get => _historyBySuyonggaMaintenance;
        }
        public bool  IsChangedByHistoryBySuyonggaMaintenance
        {
            set => SetProperty(ref _isChangedByHistoryBySuyonggaMaintenance, value);
            get => _isChangedByHistoryBySuyonggaMaintenance;
        }

        public bool IsHistoryByRmUnitMaintenanceDataChanged
        {
            set => SetProperty(ref _isHistoryByRmUnitMaintenanceDataChanged, value);
            get => _isHistoryByRmUnitMaintenanceDataChanged;
        }


        public IEnumerable<FileInfoViewModel> HistoryBySuyonggaMaintenanceThumbnailList
        {
            set => SetProperty(ref _historyBySuyonggaMaintenanceThumbnailList, value);
            get => _historyBySuyonggaMaintenanceThumbnailList;
        }

        public IEnumerable<FileInfoViewModel> HistoryBySuyonggaMaintenanceThumbnailByMeterUnitList
        {
            set => SetProperty(ref _historyBySuyonggaMaintenanceThumbnailByMeterUnitList, value);
            get => _historyBySuyonggaMaintenanceThumbnailByMeterUnitList;
        }

        // URL 값을 리턴해 주고 있는지 여부 
        public Boolean? IsRemoteUnitThumbnail
        {
            // Nullable, so besides true and false it has an unset state; it starts null.
            set => SetProperty(ref _isRemoteUnitThumbnail, value);
            get => _isRemoteUnitThumbnail;
        }


        public HistoryByRmUnitMaintenanceDtoViewModel HistoryByRmUnitMaintenance
        {
            set => SetProperty(ref _historyByRmUnitMaintenance, value);
            get => _historyByRmUnitMaintenance;
        }

        public HistoryByRmUnitRecallDtoViewModel  HistoryByRmUnitRecall
        {
            set => SetProperty(ref _historyByRmUnitRecall, value);
            get => _historyByRmUnitRecall;
        }

        public HistoryByMeterUnitMaintenanceDtoViewModel HistoryByMeterUnitMaintenance
        {
            set => SetProperty(ref _historyByMeterUnitMaintenance, value);
            get => _historyByMeterUnitMaintenance;
        }

        public HistoryByMeterUnitFreezingDtoViewModel HistoryByMeterUnitFreezing
        {
            set {
                // Only on a real change does the boolean follow null-ness: null makes
                // IsHistoryByMeterUnitFreezing false, and any instance makes it true.
                if (SetProperty(ref _historyByMeterUnitFreezing, value))
                {
                    if (_historyByMeterUnitFreezing==null)
                    {
                        this.IsHistoryByMeterUnitFreezing =false;
                    }
                    else
                    {
                        this.IsHistoryByMeterUnitFreezing = true;
                    }
                }
            }
            get => _historyByMeterUnitFreezing;
        }

        public bool IsHistoryByMeterUnitFreezing
        {
            // Can also be set on its own, and then no longer reflects whether
            // HistoryByMeterUnitFreezing is null.
            set => SetProperty(ref _isHistoryByMeterUnitFreezing, value);
            get => _isHistoryByMeterUnitFreezing;
        }

        // MaintenanceDataChanged
        public bool HasMaintenanceChange
        {
            set => SetProperty(ref _hasMaintenanceChange, value);
            get => _hasMaintenanceChange;
        }

        public String MeterUnitJobHistoryMemo
        {
            // Starts null from its field initialiser and is not cleared in Dispose.
            set => SetProperty(ref _meterUnitJobHistoryMemo, value);
            get => _meterUnitJobHistoryMemo;
        }


        public SuyonggaPhotoOutputItemDtoViewModel SuyonggaPhotoOutputItem
        {
            set => SetProperty(ref _suyonggaPhotoOutputItem, value);
            get => _suyonggaPhotoOutputItem;
        }

        public SuyonggaPhotoOutputItemDtoViewModel SuyonggaPhotoOutputItem2
        {
            set => SetProperty(ref _suyonggaPhotoOutputItem2, value);
            get => _suyonggaPhotoOutputItem2;
        }

        public RmTargetChangeType RemoteTargetChangeType
        {
            set => SetProperty(ref _remoteTargetChangeType, value);
            get => _remoteTargetChangeType;
        }



        public AfterServiceItemDtoViewModel AfterServiceItemLoadaram
        {
            set => SetProperty(ref _afterServiceItemLoadaram, value);
            get => _afterServiceItemLoadaram;
        }
        public AfterServiceItemDtoViewModel AfterServiceItem
        {
            set => SetProperty(ref _afterServiceItem, value);
            get => _afterServiceItem;
        }
        public AfterServiceItemDtoViewModel AfterServiceItemNotDone
        {
            set => SetProperty(ref _afterServiceItemNotDone, value);
            get => _afterServiceItemNotDone;
        }

        public IEnumerable<AfterServiceItemDtoViewModel> AfterServiceItemNotDoneList
        {
            set => SetProperty(ref _afterServiceItemNotDoneList, value);
            get => _afterServiceItemNotDoneList;
        }

        public AfterServiceItemDtoViewModel AfterServiceItemEdit
        {
            // Reads and writes the _aterServiceItemEdit field.
            set => SetProperty(ref _aterServiceItemEdit , value);
            get => _aterServiceItemEdit ;
        }


        public WorkBoardItemDtoViewModel WorkBoardItemLoadaram
        {
            set => SetProperty(ref _workBoardItemLoadaram, value);
            get => _workBoardItemLoadaram;
        }
        public WorkBoardItemDtoViewModel WorkBoardItem
        {
            set => SetProperty(ref _workBoardItem, value);
            get => _workBoardItem;
        }
        public WorkBoardItemDtoViewModel WorkBoardItemNotDone
        {
            set => SetProperty(ref _workBoardItemNotDone, value);
            get => _workBoardItemNotDone;
        }

        public WorkBoardItemDtoViewModel WorkBoardItemEdit
        {
            set => SetProperty(ref _workBoardItemEdit, value);
            get => _workBoardItemEdit;
        }


        public ComplaintItemDtoViewModel ComplaintItemLoadaram
        {
            set => SetProperty(ref _complaintItemLoadaram, value);
            get => _complaintItemLoadaram;
        }
        public ComplaintItemDtoViewModel ComplaintItem
        {
            set => SetProperty(ref _complaintItem, value);
            get => _complaintItem;
        }
        public ComplaintItemDtoViewModel ComplaintItemNotDone
        {
            set => SetProperty(ref _complaintItemNotDone, value);
            get => _complaintItemNotDone;
        }

        public ComplaintItemDtoViewModel ComplaintItemEdit
        {
            set => SetProperty(ref _complaintItemEdit, value);
            get => _complaintItemEdit;
        }

        public DeviceAlarmExceptSettingItemDtoViewModel DeviceAlarmExceptSettingItem
        {
            set => SetProperty(ref _deviceAlarmExceptSettingItem, value);
            get => _deviceAlarmExceptSettingItem;
        }

        public CommunicationStatusType CommunicationStatusType
        {
            // CommunicationStatusType and CommStatusType are separate properties of separate
            // types; neither is derived from the other here.
            set => SetProperty(ref _communicationStatusType, value);
            get => _communicationStatusType;
        }


        #region [ 수용가 에 대한 정보 묶음 ]
        /// <summary>
        /// 원격 검침 기준의 최종 통신 상태 
        /// </summary>
        public CommStatusType CommStatusType
        {
            set => SetProperty(ref _commStatusType, value);
            get => _commStatusType;
        }

        /// <summary>
        /// 최종 통신 일시
        /// </summary>
        public DateTime? LastReceiveDate
        {
            // Nullable, so null means no time was supplied, which is distinct from a default
            // DateTime.
            set => SetProperty(ref _lastReceiveDate, value);
            get => _lastReceiveDate;
        }

        /// <summary>
        /// 최종 검침 일시
        /// </summary>
        public DateTime? LastMeterDate
        {
            set => SetProperty(ref _lastMeterDate, value);
            get => _lastMeterDate;
        }

        /// <summary>
        /// 최종 검침 값
        /// </summary>
        public double? LastMeterValue
        {
            // Nullable reading, where null means no value rather than 0.
            set => SetProperty(ref _lastMeterValue, value);
            get => _lastMeterValue;
        }

        /// <summary>
        /// 연속 이상 조회 횟수 (idx: [2,3]번째 인덱스들의 횟수를 합 조회,0 ~ : 수용가 동기식 정책임. ) 
        /// </summary>
        public int AbnormalContinuousCount
        {
            // A plain count. Nothing here increments or resets it, so it holds whatever was last
            // assigned.
            set => SetProperty(ref _abnormalContinuousCount, value);
            get => _abnormalContinuousCount;
        }

        public string RecoveryNote
        {
            set => SetProperty(ref _recoveryNote, value);
            get => _recoveryNote;
        }

        #endregion 

        #region [ 조회 범위와 통신 상태에 대한 정보 ]
        /// <summary>
        /// 금일 기준의 전일 통신률 정보 
        /// </summary>
        public double? YesterDayCommunicationRate
        {
            // Nullable rate, where null means no rate was supplied rather than 0.
            set => SetProperty(ref _yesterDayCommunicationRate, value);
            get => _yesterDayCommunicationRate;
        }


        /// <summary>
        /// 연속 통신 이상이 발생된 최초 발생 일시에 대한 정보 제공 
        /// </summary>
        public DateTime? CommOverFirstDateTime
        {
            set => SetProperty(ref _commOverFirstDateTime, value);
            get => _commOverFirstDateTime;
        }
        #endregion


        public List<UserBasicData> MeterWorkAllocList
        {
            // Replacing the list raises its own change. The two display properties below read it
            // afresh on each access.
            set => SetProperty(ref _meterWorkAllocList, value);
            get => _meterWorkAllocList;
        }

        public string DisplayMeterWorkAllocList
        {
            // Computed on each read. Nothing in this class names this property when
            // MeterWorkAllocList changes, so a binding shows new text only when it re-reads it.
            get
            {
                // A null or empty list falls back to a fixed placeholder label, so the view never
                // gets an empty string here.
                if (UtilExtensions.IsNullOrEmpty(MeterWorkAllocList))
                {
                    return "공동작업자";
                }
                else
                {
                    // Distinct runs on the UserBasicData items before the projection, so
                    // duplicates are judged by UserBasicData equality, not by UserName. Two
                    // entries with the same name can both appear. The names are then joined by
                    // AggregatedPrint in list order.
                    return MeterWorkAllocList.Distinct().ToList().Select(c => c.UserName).AggregatedPrint();
                }
            }
        }
        public string DisplayTooltipMeterWorkAllocList
        {
            get
            {
                
                // Same fallback as DisplayMeterWorkAllocList, with the same placeholder text.
                if (UtilExtensions.IsNullOrEmpty(MeterWorkAllocList))
                {
                    return "공동작업자";
                }
                else
                {
                    // Same pipeline as above; the only difference is the true argument passed to
                    // AggregatedPrint.
                    return MeterWorkAllocList.Distinct().ToList().Select(c => c.UserName).AggregatedPrint(true);
                }
            }
        }
        public AfterServiceItemDtoViewModel AfterServiceItemInfo
        {
            // Plain storage with notification for the extra after-service reference.
            set => SetProperty(ref _afterServiceItemInfo, value);
            get => _afterServiceItemInfo;
        }

        public SuyonggaProjectProhibitInfoDtoViewModel ProjectProhibitInfo
        {
            set => SetProperty(ref _projectProhibitInfo, value);
            get => _projectProhibitInfo;
        }
        public bool IsChangedByProjectProhibitInfo
        {
            get => _isChangedByProjectProhibitInfo;
            set => SetProperty(ref _isChangedByProjectProhibitInfo, value);
        }


        public ReRegistSiteInfoItemDtoViewModel ReRegistSiteInfo
        {
            set => SetProperty(ref _reRegistSiteInfo, value);
            get => _reRegistSiteInfo;
        }
        public bool IsChangedByReRegistSiteInfo
        {
            get => _isChangedByReRegistSiteInfo;
            set => SetProperty(ref _isChangedByReRegistSiteInfo, value);
        }


        public int ProjectIdAsFilter
        {
            // Filter key with no side effects.
            set => SetProperty(ref _projectIdAsFilter, value);
            get => _projectIdAsFilter;
        }

        public int ProjectCompanyMapIdAsFilter
        {
            set => SetProperty(ref _projectCompanyMapIdAsFilter, value);
            get => _projectCompanyMapIdAsFilter;
        }

        #endregion


        public override string ToString()
        { 
            // Joins SuyonggaTitle and SuyPkMain with " / ". With SuyonggaInfo null, both operands
            // are null and string concatenation treats them as empty, so the result is " / "
            // rather than an exception.
            return this.SuyonggaInfo?.SuyonggaTitle + " / " + this.SuyonggaInfo?.SuyPkMain;
        }


        public override void InitiaizeVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            // Adds nothing to the base initialisation. CallerMemberName fills caller with the
            // calling member's name, which is passed on as it is.
            base.InitiaizeVM(caller);
        }

        public override Task LoadAsync(object loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            // Passes loadParam and caller to the base and returns its task unchanged; this class
            // loads nothing itself.
            return base.LoadAsync(loadParam, caller);
        }

        public override void Destroyed()
        {
            // Runs this object's Dispose before the base teardown, so the view models held here
            // are released while the base is still intact.
            Dispose();
            base.Destroyed();
        }

        #region [ IDisposable Support ]

        /// <summary>
        /// Cleanup runs only while disposedValue is false, and managed references are touched only
        /// when disposing is true. This override never sets disposedValue itself, and base.Dispose
        /// runs on every call.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    // Cleared first, while SuyonggaInfo still exists. Nulling a non-null
                    // InterestGroupInfo goes through its setter, which writes null into
                    // SuyonggaInfo.BookMarkGroup and throws if SuyonggaInfo is null. Moving this
                    // below the SuyonggaInfo lines would make teardown throw.
                    this.InterestGroupInfo = null;
                    this.OriginalTargetInfo = null;

                    // Disposed before the reference is dropped; the ?. skips the call when the
                    // property is already null.
                    this.SuyonggaInfo?.Dispose();
                    this.SuyonggaInfo = null;


                    this.SuyonggaInfoByMeterUnitProject?.Dispose();
                    this.SuyonggaInfoByMeterUnitProject = null;

                    // Only nulled; this method makes no Dispose call on it.
                    this.ProjectSuyonggaInfo = null;

                    // Going through the setter also clears CityCdInfoDisplay, since the
                    // null-conditional yields null.
                    this.CityCdInfo = null;

                    this.MeterManInfo?.Dispose() ;
                    this.MeterManInfo = null;

                    this.MeterUnitInfo?.Dispose();
                    this.MeterUnitInfo = null;


                    this.MeterCaliberInfo?.Dispose();
                    this.MeterCaliberInfo = null;

                    this.MeterModelInfo?.Dispose();
                    this.MeterModelInfo = null;


                    // A run of references that are only nulled, each raising its change
                    // notification through SetProperty.
                    this.MeterModelInstallRstInfo = null;
                    this.RemoteUnitInfo = null;

                    this.TerminatedRmUnitDataInfo = null;
                    this.CommChargeInfo = null;
                    this.CompanyInfoDtoInfo = null;
                    this.CompanyTypeDtoInfo = null;

                    this.RemoteUnitUploadInfo = null;
                    this.RemoteUnitUnidentifiedReceiveDataDtoVM = null;

                    // IsNullOrEmpty is called as an extension, so the check is reached even for a
                    // null list. When it reports null or empty, nothing is done, and an empty list
                    // keeps its reference.
                    if (CommHistoryList.IsNullOrEmpty()  == false)
                    {
                        // Clear empties the list object itself, which also empties it for any
                        // other holder of the same reference, before this view model lets go of
                        // it.
                        CommHistoryList.Clear();
                        CommHistoryList  = null;
                    }

                    this.CommHistory = null;
                    this.RmUnitCancelExportInfoExtensionDtoVM = null;
                    this.RmUnitCancelRowDtoViewModel  = null;

                    this.ProjectInfo = null;
                    this.ProjectCompanyInfo = null;

                    // Both location code objects and both block objects are disposed before being
                    // nulled.
                    this.LocGovCodeInfo?.Dispose();
                    this.LocGovCodeInfo = null;

                    this.BLocGovCodeInfo?.Dispose();
                    this.BLocGovCodeInfo = null;


                    this.BlockInfo?.Dispose();
                    this.BlockInfo = null;

                    this.SmallBlockInfo?.Dispose();
                    this.SmallBlockInfo = null;

                    // The metering-result objects built by the field initialisers are disposed
                    // here too, so after teardown all four read as null.
                    this.MeteringResultInfo?.Dispose();
                    this.MeteringResultInfo = null;

                    this.MeteringResultSubInfo?.Dispose();
                    this.MeteringResultSubInfo = null;

                    this.MeteringResultItemInfoBySuyongga?.Dispose();
                    this.MeteringResultItemInfoBySuyongga = null;

                    this.MeteringResultItemInfoByRealTime?.Dispose();
                    this.MeteringResultItemInfoByRealTime = null;

                    this.UsageByPeriodExtraInfo = null;
                    this.TaxMonthUsageLinkHistoryItem = null;
                    this.TaxMonthUsageLinkHistoryDetailItem = null;
                    this.MonthlyChargeLinkHistoryItem = null;
                    // The alarm-status sequences are only dropped and never enumerated.
                    this.AlertAbnormalAlarmStatusByDeviceAlarmStatusList = null;
                    this.AlertAbnormalAlarmStatusByAbnormalUsedTypeList = null;
                    this.AlertAbnormalAlarmStatusByCommStatusTypeList = null;

                    // The maintenance and recall histories are only nulled, with no Dispose call.
                    this.HistoryBySuyonggaMaintenance = null;

                    this.HistoryByRmUnitMaintenance = null;
                    this.HistoryByRmUnitRecall = null;

                    this.HistoryByMeterUnitMaintenance = null;
                    // Disposed first, then nulled through the setter, which also sets
                    // IsHistoryByMeterUnitFreezing back to false.
                    this.HistoryByMeterUnitFreezing?.Dispose();
                    this.HistoryByMeterUnitFreezing = null;


                    // Only the first photo output item is disposed in this method.
                    this.SuyonggaPhotoOutputItem?.Dispose();
                    this.SuyonggaPhotoOutputItem = null;


                    // The after-service, work-board and complaint references are only nulled, with
                    // no Dispose call.
                    this.AfterServiceItemLoadaram = null;
                    this.AfterServiceItem = null;
                    this.AfterServiceItemNotDone = null;
                    this.AfterServiceItemNotDoneList = null;
                    this.AfterServiceItemEdit = null;


                    this.WorkBoardItemLoadaram = null;
                    this.WorkBoardItem = null;
                    this.WorkBoardItemNotDone = null;
                    this.WorkBoardItemEdit = null;


                    this.ComplaintItemLoadaram = null;
                    this.ComplaintItem = null;
                    this.ComplaintItemNotDone = null;
                    this.ComplaintItemEdit = null;


                    // Only nulled, like the other item references.
                    this.DeviceAlarmExceptSettingItem = null;


                    // Nulling the collaborator list makes both display properties fall back to
                    // their placeholder on their next read.
                    this.MeterWorkAllocList = null;

                    #region [ 프로젝트 사용 금지 ] 

                    // Project prohibit data is disposed as well as nulled.
                    this.ProjectProhibitInfo?.Dispose();
                    this.ProjectProhibitInfo = null;
                    #endregion

                    // Each thumbnail is disposed, the sequence is cleared when its runtime type
                    // implements IList, and the property is nulled. A sequence that is not an
                    // IList is only disposed element by element and then dropped.
                    if (this.HistoryBySuyonggaMaintenanceThumbnailList.IsNullOrEmpty() == false)
                    {

                        foreach (var v in this.HistoryBySuyonggaMaintenanceThumbnailList)
                        {
                            // Elements may be null; the ?. skips them.
                            v?.Dispose();
                        }

                        // The pattern variable coll applies only inside this check; a List of
                        // FileInfoViewModel matches IList and is emptied in place.
                        if (this.HistoryBySuyonggaMaintenanceThumbnailList is IList coll)
                        {
                            coll.Clear();
                        }

                        this.HistoryBySuyonggaMaintenanceThumbnailList = null;
                    }


                    // Same three steps for the meter-unit thumbnail sequence, with coll2 as its
                    // IList view.
                    if (this.HistoryBySuyonggaMaintenanceThumbnailByMeterUnitList.IsNullOrEmpty() == false)
                    {
                        
                        foreach (var v in this.HistoryBySuyonggaMaintenanceThumbnailByMeterUnitList)
                        {
                            v?.Dispose();
                        }

                        if (this.HistoryBySuyonggaMaintenanceThumbnailByMeterUnitList is IList coll2)
                        {
                            coll2.Clear();
                        }
                        
                        this.HistoryBySuyonggaMaintenanceThumbnailByMeterUnitList = null;
                    }

                }
            }
            // Reached whether or not the cleanup above ran, so the base always gets its own
            // Dispose(disposing) call.
            base.Dispose(disposing);
        }
        #endregion

    }
}
