using LanvoRix;
using FensaTia;
using System;
using System.Threading.Tasks;

namespace NorveVio
{
    /// <summary>
    /// Flat view model for one installation result. Every property raises change notification
    /// through SetProperty, so bindings track each field independently, and no property derives its
    /// value from another.
    /// </summary>
    public class RemoteUnitInstallResultInfoDtoViewModel : ServiceBaseViewModel
    {
        /// <summary>
        /// Each instance gets fresh UUID-based keys at construction, so a newly created result is
        /// never keyless. Loading from a DTO must overwrite both keys, or the row keeps an identity
        /// that exists nowhere else.
        /// </summary>
        private string _maintenanceKey = Util.CreateUniqueKeyOnUUID();
        private string _rmUnitInstallResultKey = Util.CreateUniqueKeyOnUUID();
        private int _rmUnitInstallResultId;
        /// <summary>
        /// Starts as an empty string rather than null, so bindings and comparisons on SuyPkMain
        /// need no null check. An unset key still has to be detected as empty.
        /// </summary>
        private string _suyPkMain = "";
        /// <summary>
        /// RemoteUnitKey and BeforeRemoteUnitKey hold the after and before states of a unit swap.
        /// Both may be null when no unit was recorded.
        /// </summary>
        private string? _remoteUnitKey;
        private string? _beforeRemoteUnitKey;
        private DisplayType _workDisplayType;
        private string? _workOrder;
        private DisplayType _installDisplayType;
        /// <summary>
        /// Mismatch state is kept as stored data beside the two display types. Changing
        /// WorkDisplayType or InstallDisplayType here does not recompute it.
        /// </summary>
        private MisMatchType _displayTypeMisMatch;
        private string? _rcvTotalData;
        private DateTime? _meteringDate;
        private DateTime? _receiveDate;
        private DateTime? _testDate;
        /// <summary>
        /// Nullable so that "no reading" stays distinct from a real reading of 0.
        /// </summary>
        private double? _meteringValue;
        private double? _meteringValueByManual;
        private string? _testMeterSerialNo;
        private string? _suyMeterSerialNo;
        /// <summary>
        /// Like DisplayTypeMisMatch, this is stored and not derived from TestMeterSerialNo versus
        /// SuyMeterSerialNo. Both serials can change without this value following.
        /// </summary>
        private MisMatchType _meterSerialNoMisMatch;
        /// <summary>
        /// The Ori* fields keep the address and coordinates at install time, and the Last* fields
        /// keep the latest ones. Coordinates are nullable, so a missing position never reads as
        /// 0,0.
        /// </summary>
        private string? _oriSuyAddr1;
        private string? _oriSuyAddr2;
        private double? _oriGisX;
        private double? _oriGisY;
        private string? _lastSuyAddr1;
        private string? _lastSuyAddr2;
        private double? _lastGisX;
        private double? _lastGisY;
        /// <summary>
        /// FileCnt and BeforeFileCnt, like BuildStatus and BeforeBuildStatus, are before/after
        /// pairs. They are set independently, and nothing here keeps them consistent.
        /// </summary>
        private int _fileCnt;
        private int _beforeFileCnt;
        private BuildStatus _buildStatus;
        private BuildStatus _beforeBuildStatus;
        /// <summary>
        /// The three registration flags mirror the detail objects under
        /// RmUnitInstallSearchErrorDetails. They are separate fields, so setting one side does not
        /// update the other.
        /// </summary>
        private bool _unregisteredRmUnitYn;
        private bool _installedRmUnitYn;
        private string? _installedRmUnitSuyPkMain;
        private bool _rmRegisterOtherErrorYn;
        private string? _rmRegisterSummaryMessage;
        private string? _rmRegisterDetailedMessage;
        private RmUnitTestResult _rmUnitTestResult;
        private string? _rmTestSummaryMessage;
        private string? _rmTestDetailedMessage;
        private string? _abnormalItemSelect;
        private string? _abnormalContent;

        // custom viewmodel
        private RemoteUnitInstallSearchErrorDetailInfoDtoViewModel? _rmUnitInstallSearchErrorDetails;
        /// <summary>
        /// The nested detail view models may be null when no detail was returned, so bindings into
        /// their members must tolerate a null parent.
        /// </summary>
        private RemoteUnitTestResultDetailInfoDtoViewModel? _rmUnitTestResultDetail;

        // Dto의 Display Type(대체) vs 원격단말기 Key의 Display Type
        private bool _envDisplayTypeMismatchYn;
        // Dto의 Meter Serial No vs 원격단말기 Key의 Meter Serial No
        private bool _envMeterSerialNoMismatchYn;

        /// <summary>
        /// The parent view model is optional. The base class receives null when this object is
        /// created standalone.
        /// </summary>
        public RemoteUnitInstallResultInfoDtoViewModel(ViewModelBase? parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "원격단말기 설치 결과 정보 DTO VM";
        }

        /// <summary>
        /// 정비차량 식별자
        /// </summary>
        public string MaintenanceKey
        {
            get => _maintenanceKey;
            set => SetProperty(ref _maintenanceKey, value);
        }
        /// <summary>
        /// 원격단말기 설치 결과 정보 식별자
        /// </summary>
        public string RmUnitInstallResultKey
        {
            get => _rmUnitInstallResultKey;
            set => SetProperty(ref _rmUnitInstallResultKey, value);
        }
        /// <summary>
        /// 원격단말기 설치 결과 정보 식별 일련번호
        /// </summary>
        public int RmUnitInstallResultId
        {
            get => _rmUnitInstallResultId;
            set => SetProperty(ref _rmUnitInstallResultId, value);
        }
        /// <summary>
        /// 수용가 주 키
        /// </summary>
        public string SuyPkMain
        {
            get => _suyPkMain;
            set => SetProperty(ref _suyPkMain, value);
        }
        /// <summary>
        /// 변경 후 원격단말기 식별자
        /// </summary>
        public string? RemoteUnitKey
        {
            get => _remoteUnitKey;
            set => SetProperty(ref _remoteUnitKey, value);
        }
        /// <summary>
        /// 변경 전 원격단말기 식별자
        /// </summary>
        public string? BeforeRemoteUnitKey
        {
            get => _beforeRemoteUnitKey;
            set => SetProperty(ref _beforeRemoteUnitKey, value);
        }
        /// <summary>
        /// 원격단말기 Display 종류 (작업지시서)
        /// </summary>
        public DisplayType WorkDisplayType
        {
            get => _workDisplayType;
            set => SetProperty(ref _workDisplayType, value);
        }
        /// <summary>
        /// 원격단말기 작업지시서
        /// </summary>
        public string? WorkOrder
        {
            get => _workOrder;
            set => SetProperty(ref _workOrder, value);
        }
        /// <summary>
        /// 원격단말기 Display 종류 (설치)
        /// </summary>
        public DisplayType InstallDisplayType
        {
            get => _installDisplayType;
            set => SetProperty(ref _installDisplayType, value);
        }
        /// <summary>
        /// 계량기 Display 종류 불일치 여부
        /// </summary>
        public MisMatchType DisplayTypeMisMatch
        {
            get => _displayTypeMisMatch;
            set => SetProperty(ref _displayTypeMisMatch, value);
        }
        /// <summary>
        /// 원격단말기 전문(Raw Data)
        /// </summary>
        public string? RcvTotalData
        {
            get => _rcvTotalData;
            set => SetProperty(ref _rcvTotalData, value);
        }
        /// <summary>
        /// (원격단말기 전문) 검침일자
        /// </summary>
        public DateTime? MeteringDate
        {
            get => _meteringDate;
            set => SetProperty(ref _meteringDate, value);
        }
        /// <summary>
        /// (원격단말기 전문) 수신일자
        /// </summary>
        public DateTime? ReceiveDate
        {
            get => _receiveDate;
            set => SetProperty(ref _receiveDate, value);
        }
        /// <summary>
        /// (원격단말기 전문) 시험일자
        /// </summary>
        public DateTime? TestDate
        {
            get => _testDate;
            set => SetProperty(ref _testDate, value);
        }
        /// <summary>
        /// (원격단말기 전문) Update 당일 검침값
        /// </summary>
        public double? MeteringValue
        {
            get => _meteringValue;
            set => SetProperty(ref _meteringValue, value);
        }
        /// <summary>
        /// (원격단말기 전문) Update 당일 수동검침값
        /// </summary>
        public double? MeteringValueByManual
        {
            get => _meteringValueByManual;
            set => SetProperty(ref _meteringValueByManual, value);
        }
        /// <summary>
        /// (원격단말기 전문) 계량기 일련번호
        /// </summary>
        public string? TestMeterSerialNo
        {
            get => _testMeterSerialNo;
            set => SetProperty(ref _testMeterSerialNo, value);
        }
        /// <summary>
        /// 수용가DB 계량기 일련번호
        /// </summary>
        public string? SuyMeterSerialNo
        {
            get => _suyMeterSerialNo;
            set => SetProperty(ref _suyMeterSerialNo, value);
        }
        /// <summary>
        /// 계량기 일련번호 불일치 여부
        /// </summary>
        public MisMatchType MeterSerialNoMisMatch
        {
            get => _meterSerialNoMisMatch;
            set => SetProperty(ref _meterSerialNoMisMatch, value);
        }
        /// <summary>
        /// 원격단말기 장착 당시 수용가 주소1
        /// </summary>
        public string? OriSuyAddr1
        {
            get => _oriSuyAddr1;
            set => SetProperty(ref _oriSuyAddr1, value);
        }
        /// <summary>
        /// 원격단말기 장착 당시 수용가 주소2
        /// </summary>
        public string? OriSuyAddr2
        {
            get => _oriSuyAddr2;
            set => SetProperty(ref _oriSuyAddr2, value);
        }
        /// <summary>
        /// 원격단말기 장착 당시 X좌표
        /// </summary>
        public double? OriGisX
        {
            get => _oriGisX;
            set => SetProperty(ref _oriGisX, value);
        }
        /// <summary>
        /// 원격단말기 장착 당시 Y좌표
        /// </summary>
        public double? OriGisY
        {
            get => _oriGisY;
            set => SetProperty(ref _oriGisY, value);
        }
        /// <summary>
        /// 최종 수용가 주소1
        /// </summary>
        public string? LastSuyAddr1
        {
            get => _lastSuyAddr1;
            set => SetProperty(ref _lastSuyAddr1, value);
        }
        /// <summary>
        /// 최종 수용가 주소2
        /// </summary>
        public string? LastSuyAddr2
        {
            get => _lastSuyAddr2;
            set => SetProperty(ref _lastSuyAddr2, value);
        }
        /// <summary>
        /// 최종 X좌표
        /// </summary>
        public double? LastGisX
        {
            get => _lastGisX;
            set => SetProperty(ref _lastGisX, value);
        }
        /// <summary>
        /// 최종 Y좌표
        /// </summary>
        public double? LastGisY
        {
            get => _lastGisY;
            set => SetProperty(ref _lastGisY, value);
        }
        /// <summary>
        /// 파일 갯수
        /// </summary>
        public int FileCnt
        {
            get => _fileCnt;
            set => SetProperty(ref _fileCnt, value);
        }
        /// <summary>
        /// 이전 파일 갯수
        /// </summary>
        public int BeforeFileCnt
        {
            get => _beforeFileCnt;
            set => SetProperty(ref _beforeFileCnt, value);
        }
        /// <summary>
        /// 빌드 상태
        /// </summary>
        public BuildStatus BuildStatus
        {
            get => _buildStatus;
            set => SetProperty(ref _buildStatus, value);
        }
        /// <summary>
        /// 빌드 상태 전
        /// </summary>
        public BuildStatus BeforeBuildStatus
        {
            get => _beforeBuildStatus;
            set => SetProperty(ref _beforeBuildStatus, value);
        }
        /// <summary>
        /// 미등록 단말기 사용확인(여부)
        /// </summary>
        public bool UnregisteredRmUnitYn
        {
            get => _unregisteredRmUnitYn;
            set => SetProperty(ref _unregisteredRmUnitYn, value);
        }
        /// <summary>
        /// 설치 단말기 사용확인(여부)
        /// </summary>
        public bool InstalledRmUnitYn
        {
            get => _installedRmUnitYn;
            set => SetProperty(ref _installedRmUnitYn, value);
        }
        /// <summary>
        /// 등록된 원격단말기 PK(수용가 주 키)
        /// </summary>
        public string? InstalledRmUnitSuyPkMain
        {
            get => _installedRmUnitSuyPkMain;
            set => SetProperty(ref _installedRmUnitSuyPkMain, value);
        }
        /// <summary>
        /// 기타 이상(여부)
        /// </summary>
        public bool RmRegisterOtherErrorYn
        {
            get => _rmRegisterOtherErrorYn;
            set => SetProperty(ref _rmRegisterOtherErrorYn, value);
        }
        /// <summary>
        /// 단말기 등록 요약 메시지
        /// </summary>
        public string? RmRegisterSummaryMessage
        {
            get => _rmRegisterSummaryMessage;
            set => SetProperty(ref _rmRegisterSummaryMessage, value);
        }
        /// <summary>
        /// 단말기 등록 상세 메시지
        /// </summary>
        public string? RmRegisterDetailedMessage
        {
            get => _rmRegisterDetailedMessage;
            set => SetProperty(ref _rmRegisterDetailedMessage, value);
        }
        /// <summary>
        /// 원격단말기 현장시험 결과
        /// </summary>
        public RmUnitTestResult RmUnitTestResult
        {
            get => _rmUnitTestResult;
            set => SetProperty(ref _rmUnitTestResult, value);
        }
        /// <summary>
        /// 현장시험 요약 메시지
        /// </summary>
        public string? RmTestSummaryMessage
        {
            get => _rmTestSummaryMessage;
            set => SetProperty(ref _rmTestSummaryMessage, value);
        }
        /// <summary>
        /// 현장시험 상세 메시지
        /// </summary>
        public string? RmTestDetailedMessage
        {
            get => _rmTestDetailedMessage;
            set => SetProperty(ref _rmTestDetailedMessage, value);
        }
        /// <summary>
        /// [원격단말기검색 이상항목] 이상항목 선택
        /// </summary>
        public string? AbnormalItemSelect
        {
            get => _abnormalItemSelect;
            set => SetProperty(ref _abnormalItemSelect, value);
        }
        /// <summary>
        /// [원격단말기검색 이상항목] 이상내용
        /// </summary>
        public string? AbnormalContent
        {
            get => _abnormalContent;
            set => SetProperty(ref _abnormalContent, value);
        }

        /// <summary>
        /// 원격단말기 이상 결과(PDA/MDT)
        /// </summary>
        public RemoteUnitInstallSearchErrorDetailInfoDtoViewModel? RmUnitInstallSearchErrorDetails
        {
            get => _rmUnitInstallSearchErrorDetails;
            set => SetProperty(ref _rmUnitInstallSearchErrorDetails, value);
        }
        /// <summary>
        /// Midas 시험 결과(MDPhone)
        /// </summary>
        public RemoteUnitTestResultDetailInfoDtoViewModel? RmUnitTestResultDetail
        {
            get => _rmUnitTestResultDetail;
            set => SetProperty(ref _rmUnitTestResultDetail, value);
        }

        /// <summary>
        /// Dto의 Display Type(대체) vs 원격단말기 Key의 Display Type (환경 항목)
        /// </summary>
        public bool EnvDisplayTypeMismatchYn
        {
            get => _envDisplayTypeMismatchYn;
            set => SetProperty(ref _envDisplayTypeMismatchYn, value);
        }
        /// <summary>
        /// Dto의 Meter Serial No vs 원격단말기 Key의 Meter Serial No (환경 항목)
        /// </summary>
        public bool EnvMeterSerialNoMismatchYn
        {
            get => _envMeterSerialNoMismatchYn;
            set => SetProperty(ref _envMeterSerialNoMismatchYn, value);
        }

        /// <summary>
        /// Adds no behaviour of its own. The override exists only so subclasses and callers can
        /// rely on the base initialisation.
        /// </summary>
        public override void InitiaizeVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }
        /// <summary>
        /// Passes loadParam and caller straight to the base class. No loading specific to this DTO
        /// happens here.
        /// </summary>
        public override Task LoadAsync(object? loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            return base.LoadAsync(loadParam, caller);
        }
    }
}
