using LanvoRix;
using FensaTia;
using System;
using System.Threading.Tasks;

namespace NorveVio
{
    /// <summary>
    /// One entry in the scheduled job queue. It combines job metadata with the related customer,
    /// remote unit and meter view models.
    /// </summary>
    public class ProjectTaskQueueDtoViewModel : ServiceBaseViewModel
    {
        #region Fields
        /// <summary>
        /// 대상 서버코드
        /// </summary>
        private ServerCode _customerSite;
        /// <summary>
        /// This name is derived from CustomerSite and is not set on its own.
        /// </summary>
        private string? _customerSiteName;
        /// <summary>
        /// 예약작업 등록일시
        /// </summary>
        private DateTime _requestDate;
        /// <summary>
        /// 예약작업 큐 구분키
        /// </summary>
        private string? _reqKey;
        /// <summary>
        /// 예약작업 타입
        /// </summary>
        private ProjectTaskType _taskType;
        /// <summary>
        /// 예약작업 상태
        /// </summary>
        private ProjectTaskStatus _taskStatus;
        /// <summary>
        /// 프로젝트 고유번호
        /// </summary>
        private int _projectId;
        /// <summary>
        /// 프로젝트 관리사 매핑 고유번호
        /// </summary>
        private int _projectCompanyMapId;
        /// <summary>
        /// 프로젝트 명칭
        /// </summary>
        private string? _projectName;
        /// <summary>
        /// 관리사 명칭
        /// </summary>
        private string? _companyName;
        /// <summary>
        /// 인터페이스 단위 구분키
        /// </summary>
        /// <remarks>하위 항목 참조</remarks>
        private string? _remoteUnitKey = LanvoRix.Util.CreateUniqueKeyOnUUID();
        /// <summary>
        /// 인터페이스 단위 생성 고유번호
        /// </summary>
        /// <remarks>하위 항목 참조</remarks>
        private int _remoteUnitId;
        /// <summary>
        /// 계량기 단위 구분키
        /// </summary>
        private DisplayType _displayType;
        /// <summary>
        /// 계량기 관리 작업자 구분
        /// </summary>
        private MeterWorkerType _workerType;
        /// <summary>
        /// 수용가 관리 구분
        /// </summary>
        private MeterJobMngType _jobMngType;
        /// <summary>
        /// 수용가 관리 변경타입
        /// </summary>
        private MngReplaceType _mngReplaceType;
        /// <summary>
        /// 계량기 구분
        /// </summary>
        private string? _meterType;
        /// <summary>
        /// 요청 사유
        /// </summary>
        private string? _reqReason;
        /// <summary>
        /// 요청 사유2
        /// </summary>
        private string? _reqReason2;
        /// <summary>
        /// 비고
        /// </summary>
        private string? _note;
        /// <summary>
        /// 수용가 통합정보
        /// </summary>
        private SuyonggaTotalInfoDtoViewModel? _suyonggaTotalInfo;
        /// <summary>
        /// 수용가 정보
        /// </summary>
        private SuyonggaInfoDtoViewModel? _suyonggaInfo;
        /// <summary>
        /// 인터페이스 정보
        /// </summary>
        private RemoteUnitInfoDtoViewModel? _remoteUnitInfo;
        /// <summary>
        /// 계량기 정보
        /// </summary>
        private MeterUnitInfoDtoViewModel? _meterUnitInfo;
        #endregion

        #region Constructor
        public ProjectTaskQueueDtoViewModel(ViewModelBase? parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "예약작업 큐 정보 DTO VM";
        }
        #endregion

        #region Properties

        /// <summary>
        /// 대상 서버코드
        /// </summary>
        public ServerCode CustomerSite
        {
            get => _customerSite;
            set
            {
                // The display name is refreshed only when the site code actually changes. Setting
                // the same code again does not recompute CustomerSiteName.
                if (SetProperty(ref _customerSite, value))
                {
                    // The name comes from the display attribute on the ServerCode enum member, so
                    // renaming that attribute changes what is shown here.
                    this.CustomerSiteName = _customerSite.GetDisplayAttributeInfo();
                }
            }
        }

        /// <summary>
        /// This is also publicly settable, so a later assignment can make it disagree with
        /// CustomerSite until CustomerSite changes again.
        /// </summary>
        public string? CustomerSiteName
        {
            get => _customerSiteName;
            set => SetProperty(ref _customerSiteName, value);
        }

        /// <summary>
        /// 예약작업 등록일시
        /// </summary>
        public DateTime RequestDate
        {
            get => _requestDate;
            set => SetProperty(ref _requestDate, value);
        }
        /// <summary>
        /// 예약작업 큐 구분키
        /// </summary>
        public string? ReqKey
        {
            get => _reqKey;
            set => SetProperty(ref _reqKey, value);
        }
        /// <summary>
        /// 예약작업 타입
        /// </summary>
        public ProjectTaskType TaskType
        {
            get => _taskType;
            set => SetProperty(ref _taskType, value);
        }
        /// <summary>
        /// 예약작업 상태
        /// </summary>
        public ProjectTaskStatus TaskStatus
        {
            get => _taskStatus;
            set => SetProperty(ref _taskStatus, value);
        }
        /// <summary>
        /// 프로젝트 고유번호
        /// </summary>
        public int ProjectId
        {
            get => _projectId;
            set => SetProperty(ref _projectId, value);
        }

        /// <summary>
        /// 프로젝트 관리사 매핑 고유번호
        /// </summary>
        public int ProjectCompanyMapId
        {
            get => _projectCompanyMapId;
            set => SetProperty(ref _projectCompanyMapId, value);
        }
        /// <summary>
        /// 프로젝트 명칭
        /// </summary>
        public string? ProjectName
        {
            get => _projectName;
            set => SetProperty(ref _projectName, value);
        }
        /// <summary>
        /// 관리사 명칭
        /// </summary>
        public string? CompanyName
        {
            get => _companyName;
            set => SetProperty(ref _companyName, value);
        }
        /// <summary>
        /// 계량기 단위 구분키
        /// </summary>
        public DisplayType DisplayType
        {
            get => _displayType;
            set => SetProperty(ref _displayType, value);
        }
        /// <summary>
        /// 인터페이스 단위 구분키
        /// </summary>
        /// <remarks>하위 항목 참조</remarks>
        public string? RemoteUnitKey
        {
            get => _remoteUnitKey;
            set => SetProperty(ref _remoteUnitKey, value);
        }

        /// <summary>
        /// 인터페이스 단위 생성 고유번호
        /// </summary>
        /// <remarks>하위 항목 참조</remarks>
        public int RemoteUnitId
        {
            get => _remoteUnitId;
            set => SetProperty(ref _remoteUnitId, value);
        }

        /// <summary>
        /// 계량기 관리 작업자 구분
        /// </summary>
        public MeterWorkerType WorkerType
        {
            get => _workerType;
            set => SetProperty(ref _workerType, value);
        }
        /// <summary>
        /// 수용가 관리 구분
        /// </summary>
        public MeterJobMngType JobMngType
        {
            get => _jobMngType;
            set => SetProperty(ref _jobMngType, value);
        }
        /// <summary>
        /// 수용가 관리 변경타입
        /// </summary>
        public MngReplaceType MngReplaceType
        {
            get => _mngReplaceType;
            set => SetProperty(ref _mngReplaceType, value);
        }
        /// <summary>
        /// 계량기 구분
        /// </summary>
        public string? MeterType
        {
            get => _meterType;
            set => SetProperty(ref _meterType, value);
        }
        /// <summary>
        /// 요청 사유
        /// </summary>
        public string? ReqReason
        {
            get => _reqReason;
            set => SetProperty(ref _reqReason, value);
        }
        /// <summary>
        /// 요청 사유2
        /// </summary>
        public string? ReqReason2
        {
            get => _reqReason2;
            set => SetProperty(ref _reqReason2, value);
        }
        /// <summary>
        /// 비고
        /// </summary>
        public string? Note
        {
            get => _note;
            set => SetProperty(ref _note, value);
        }
        /// <summary>
        /// 수용가 통합정보
        /// </summary>
        public SuyonggaTotalInfoDtoViewModel? SuyonggaTotalInfo
        {
            get => _suyonggaTotalInfo;
            set => SetProperty(ref _suyonggaTotalInfo, value);
        }
        /// <summary>
        /// 수용가 정보
        /// </summary>
        public SuyonggaInfoDtoViewModel? SuyonggaInfo
        {
            get => _suyonggaInfo;
            set => SetProperty(ref _suyonggaInfo, value);
        }
        /// <summary>
        /// 인터페이스 정보
        /// </summary>
        public RemoteUnitInfoDtoViewModel? RemoteUnitInfo
        {
            get => _remoteUnitInfo;
            set => SetProperty(ref _remoteUnitInfo, value);
        }
        /// <summary>
        /// 계량기 정보
        /// </summary>
        public MeterUnitInfoDtoViewModel? MeterUnitInfo
        {
            get => _meterUnitInfo;
            set => SetProperty(ref _meterUnitInfo, value);
        }
        #endregion

        #region Methods Overrides
        /// <summary>
        /// Only forwards to the base class.
        /// </summary>
        public override void InitiaizeVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }
        /// <summary>
        /// Only forwards to the base class.
        /// </summary>
        public override Task LoadAsync(object? loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            return base.LoadAsync(loadParam, caller);
        }
        #endregion
    }
}
