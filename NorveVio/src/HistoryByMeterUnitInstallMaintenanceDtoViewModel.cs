using LanvoRix;
using FensaTia;
using System.Runtime.CompilerServices;

namespace NorveVio {
    /// <summary>
    /// 계량기 설치관리 유지관리 이력 정보_모델(데이터 전송)
    /// </summary>
    public class HistoryByMeterUnitInstallMaintenanceDtoViewModel : ServiceBaseViewModel {

        /// <summary>
        /// Both this string key and the integer ID below identify the install management record and
        /// are kept side by side.
        /// </summary>
        private string _meterMaintenanceKey;

        /// <summary>
        /// 계량기 설치 관리 ID (PK)
        /// </summary>
        public string MeterMaintenanceKey {
            get => _meterMaintenanceKey;
            set => SetProperty(ref _meterMaintenanceKey, value);
        }

        private int _meterMaintenanceId;
        /// <summary>
        /// 계량기 설치 관리 ID (PK)
        /// </summary>
        public int MeterMaintenanceId {
            get => _meterMaintenanceId;
            set => SetProperty(ref _meterMaintenanceId, value);
        }
        private TransferFlag _transferFlag;
        /// <summary>
        /// 이관/통합 구분 값/0: 이관, 1: 통합, 2: 수정
        /// </summary>
        public TransferFlag TransferFlag {
            get => _transferFlag;
            set => SetProperty(ref _transferFlag, value);
        }

        private MeterTaskType _taskType;

        /// <summary>
        /// 작업 유형 값/ 1: 설치, 2: 정비 및 검침기 단순교체, 3: 회수
        /// </summary>
        public MeterTaskType TaskType {
            get => _taskType;
            set => SetProperty(ref _taskType, value);
        }

        /// <summary>
        /// Meaning of each numeric status depends on which table the record comes from, so the same
        /// value can read differently.
        /// </summary>
        private ReqTaskStatus _taskStatus;
        /// <summary>
        /// 작업 상태 값/
        /// 승인또는 미승인 일 때는 유출 이력이 등록되지 않음, 만료 일 때는 유출 이력이 등록됨
        /// 작업 실패 일 때 유출 이력이 등록되지 않음.
        /// TM_DB_성능평가인프라구축 전용
        /// -1 실패,
        /// 0: 승인,
        /// 1: 미승인,
        /// 2: 만료,
        /// 3: 반려/            
        /// TM_DB_측정기기관리, 측정기기이력, 측정기기관재심사, 측정기기변경관리전용
        /// 0: 대기,
        /// 1: 작업 중,
        /// 2: 완료,
        /// 3: 반려,
        /// 99: 강제 종료     
        /// </summary>
        public ReqTaskStatus TaskStatus {
            get => _taskStatus;
            set => SetProperty(ref _taskStatus, value);
        }
        
        private string _taskFailLog;
        /// <summary>
        /// 작업 오류 시/ 오류 메시지 값
        /// </summary>
        public string TaskFailLog {
            get => _taskFailLog;
            set => SetProperty(ref _taskFailLog, value);
        }

        private string _oriSuyPkMain;
        /// <summary>
        /// 원본 수용가 번호 값 (NUMERIC(10,0))/ 원본 수용가 고유번호 YYYYMMDD + 수용가번호(8) + 중복순번(2)
        /// </summary>
        public string OriSuyPkMain {
            get => _oriSuyPkMain;
            set => SetProperty(ref _oriSuyPkMain, value);
        }

        private string _tgtSuyPkMain;
        /// <summary>
        /// 대상 수용가 번호 값 (NUMERIC(10,0))/ 원본 수용가 고유번호 YYYYMMDD + 수용가번호(8) + 중복순번(2)
        /// </summary>
        public string TgtSuyPkMain {
            get => _tgtSuyPkMain;
            set => SetProperty(ref _tgtSuyPkMain, value);
        }

        private string _oriMeterMapKey;
        /// <summary>
        /// 원본 수용가-계량기 맵핑 KEY
        /// </summary>
        public string OriMeterMapKey {
            get => _oriMeterMapKey;
            set => SetProperty(ref _oriMeterMapKey, value);
        }

        private string _tgtMeterMapKey;
        /// <summary>
        /// 대상 수용가-계량기 맵핑 KEY
        /// </summary>
        public string TgtMeterMapKey {
            get => _tgtMeterMapKey;
            set => SetProperty(ref _tgtMeterMapKey, value);
        }

        private DateTime _reqDate;
        /// <summary>
        /// 요청 날짜
        /// </summary>
        public DateTime ReqDate {
            get => _reqDate;
            set => SetProperty(ref _reqDate, value);
        }

        private int _reqUserSeqId;
        /// <summary>
        /// 요청 사용자번호 SEQ ID FK
        /// </summary>
        public int ReqUserSeqId {
            get => _reqUserSeqId;
            set => SetProperty(ref _reqUserSeqId, value);
        }

        private string _reqNote;
        /// <summary>
        /// 요청 사유
        /// </summary>
        public string ReqNote {
            get => _reqNote;
            set => SetProperty(ref _reqNote, value);
        }


        private DateTime _approvalDate;
        /// <summary>
        /// 승인 일자
        /// </summary>
        public DateTime ApprovalDate {
            get => _approvalDate;
            set => SetProperty(ref _approvalDate, value);
        }

        private string _approvalDateDisplay;
        /// <summary>
        /// 승인 일시
        /// </summary>
        public string ApprovalDateDisplay {
            // Recomputed on every read from TaskStatus, ApprovalDate and IsAutoApproval; a value
            // assigned through the setter is overwritten the next time it is read.
            get {
                // Failed or unset tasks show no approval text at all; the getter returns null, not
                // an empty string.
                if(TaskStatus == ReqTaskStatus.요청 || TaskStatus == ReqTaskStatus.NONE) {
                    _approvalDateDisplay = null;
                    
                } else {
                    // ApprovalDate is formatted even when it was never set, in which case
                    // DateTime's default value is shown.
                    string approvalDate = ApprovalDate.ToString("yyyy-MM-dd HH:mm");
                    if(IsAutoApproval) {
                        // Auto approval takes priority over the status name, e.g. "자동승인
                        // (2024-03-15 09:30)".
                        _approvalDateDisplay = $"자동승인 ({approvalDate})";
                    } else {
                        // Otherwise the label comes from the enum's Display name attribute, e.g.
                        // "<status name> (2024-03-15 09:30)".
                        string taskDisplay = UtilExtensions.GetDisplayAttributeInfo(TaskStatus, DisplayAttrType.NAME);
                        _approvalDateDisplay = $"{taskDisplay} ({approvalDate})";
                    }
                }
                return _approvalDateDisplay;
            }
            set => SetProperty(ref _approvalDateDisplay, value);
        }

        private int _approvalUserSeqId;
        /// <summary>
        /// 승인 사용자번호 SEQ ID FK
        /// </summary>
        public int ApprovalUserSeqId {
            get => _approvalUserSeqId;
            set => SetProperty(ref _approvalUserSeqId, value);
        }
        private string _approvalNote;
        /// <summary>
        /// 승인 사유(반려, 만료)
        /// </summary>
        public string ApprovalNote {
            get => _approvalNote;
            set => SetProperty(ref _approvalNote, value);
        }

        private string _oriApprovalKey;
        /// <summary>
        /// 원본 승인관리 KEY
        /// </summary>
        public string OriApprovalKey {
            get => _oriApprovalKey;
            set => SetProperty(ref _oriApprovalKey, value);
        }

        private string _tgtApprovalKey;
        /// <summary>
        /// 대상 승인관리 KEY
        /// </summary>
        public string TgtApprovalKey {
            get => _tgtApprovalKey;
            set => SetProperty(ref _tgtApprovalKey, value);
        }

        private string _oriMaintenanceKey;

        /// <summary>
        /// 수용가-계량기 분리 유지관리 KEY 값/
        /// </summary>
        public string OriMaintenanceKey {
            get => _oriMaintenanceKey;
            set => SetProperty(ref _oriMaintenanceKey, value);
        }

        private string _tgtMaintenanceKey;
        /// <summary>
        /// 수용가-계량기 분리 유지관리 KEY 값
        /// </summary>
        public string TgtMaintenanceKey {
            get => _tgtMaintenanceKey;
            set => SetProperty(ref _tgtMaintenanceKey, value);
        }
        private bool _isTransImg;
        /// <summary>
        /// 현장사진 이관/통합 여부
        /// </summary>
        public bool IsTransImg {
            get => _isTransImg;
            set => SetProperty(ref _isTransImg, value);
        }
        private bool _isTransMeter;
        /// <summary>
        /// 계량기 정비 이력 여부
        /// </summary>
        public bool IsTransMeter {
            get => _isTransMeter;
            set => SetProperty(ref _isTransMeter, value);
        }

        private bool _isAutoApproval;
        /// <summary>
        /// 자동 승인 여부
        /// </summary>
        public bool IsAutoApproval {
            get => _isAutoApproval;
            set => SetProperty(ref _isAutoApproval, value);
        }

        private IsMeterUnitRecall _isMeterUnitRecall;
        /// <summary>
        /// 계량기 회수 여부
        /// </summary>
        public IsMeterUnitRecall IsMeterUnitRecall {
            get => _isMeterUnitRecall;
            set => SetProperty(ref _isMeterUnitRecall, value);
        }

        private string _recallLocation;
        /// <summary>
        /// 계량기 회수처
        /// </summary>
        public string RecallLocation {
            get => _recallLocation;
            set => SetProperty(ref _recallLocation, value);
        }

        private string _recallLocationNote;
        /// <summary>
        /// 계량기 회수처 기타
        /// </summary>
        public string RecallLocationNote {
            get => _recallLocationNote;
            set => SetProperty(ref _recallLocationNote, value);
        }

        private UserItemInfo _reqUserInfo;
        /// <summary>
        /// 조회된 요청자 정보
        /// </summary>
		public UserItemInfo? ReqUserInfo {
            get => _reqUserInfo;
            set => SetProperty(ref _reqUserInfo, value);
        }
        private UserItemInfo _approvalUserInfo;
        /// <summary>
        /// 조회된 승인자 정보
        /// </summary>
		public UserItemInfo? ApprovalUserInfo {
            get => _approvalUserInfo;
            set => SetProperty(ref _approvalUserInfo, value);
        }
        
        private SuyonggaTotalInfoDtoViewModel _originalSuyonggaTotalInfo;
        /// <summary>
        /// 조회된 원본 수용가 정보
        /// </summary>
        public SuyonggaTotalInfoDtoViewModel? OriginalSuyonggaTotalInfo {
            get => _originalSuyonggaTotalInfo;
            set => SetProperty(ref _originalSuyonggaTotalInfo, value);
        }

        private SuyonggaTotalInfoDtoViewModel _targetSuyonggaTotalInfo;
        /// <summary>
        /// 조회된 대상 수용가 정보
        /// </summary>
        public SuyonggaTotalInfoDtoViewModel? TargetSuyonggaTotalInfo {
            get => _targetSuyonggaTotalInfo;
            set => SetProperty(ref _targetSuyonggaTotalInfo, value);
        }

        public HistoryByMeterUnitInstallMaintenanceDtoViewModel(ViewModelBase parentViewModel = null)
            : base(parentViewModel) {

            WhoAmI = "계량기 설치관리 유지관리 이력 정보  DTO VM";
        }

        public override void Destroyed() {
            // Disposes before running the base Destroyed step; the order puts cleanup first.
            base.Dispose();
            base.Destroyed();
        }

        protected override void Dispose(bool disposing) {
            // Holds no resources of its own beyond the base; disposal is passed straight to the
            // base.
            if(!disposedValue) {

            }
            base.Dispose(disposing);
        }
    }
}
