using LanvoRix;
using FensaTia;
using System.Runtime.CompilerServices;

namespace NorveVio {
    /// <summary>
    /// 계량기 변경 이력 정보_모델(데이터 전송)
    /// </summary>
    public class HistoryByMeterUnitMaintenanceDtoViewModel : ServiceBaseViewModel, ICloneable {

        #region Setter, Getter
        /// <summary>
        /// 주메인뷰 모델
        /// </summary>
        public ViewModelMain MainVM {
            get; init;
        }
        private int _meterSuyonggaMapId;
        /// <summary>
        /// 수용가-계량기 분리 맵핑 ID
        /// </summary>
        public int MeterSuyonggaMapId {
            get => _meterSuyonggaMapId;
            set => SetProperty(ref _meterSuyonggaMapId, value);
        }
        private string _meterSuyonggaMapKey;
        /// <summary>
        /// 수용가-계량기 분리 맵핑 KEY
        /// </summary>
        public string MeterSuyonggaMapKey {
            get => _meterSuyonggaMapKey;
            set => SetProperty(ref _meterSuyonggaMapKey, value);
        }
        private int _projectCompanyMapId;
        /// <summary>
        /// 프로젝트-회사 맵핑ID
        /// </summary>
        public int ProjectCompanyMapId {
            get => _projectCompanyMapId;
            set => SetProperty(ref _projectCompanyMapId, value);
        }
        private string _suyPkMain;
        /// <summary>
        /// 수용가 고유번호
        /// </summary>
        public string SuyPkMain {
            get => _suyPkMain;
            set => SetProperty(ref _suyPkMain, value);
        }
        private int _meterUserSeqId;
        /// <summary>
        /// 계량기 작업자 USER ID FK
        /// </summary>
        public int MeterUserSeqId {
            get => _meterUserSeqId;
            set => SetProperty(ref _meterUserSeqId, value);
        }
        private string _meterType;
        /// <summary>
        /// 계량기 모델정보
        /// </summary>
        public string MeterType {
            get => _meterType;
            set => SetProperty(ref _meterType, value);
        }
        private MeterStatus _meterStatus;
        /// <summary>
        /// 계량기 상태 값/ 0:정상, 1:정상이지만 사용중지, 2:정상이지만 압력이탈, 3:검침기 고장, 4:검침기 분실
        /// (F가 A로 바뀌어 오는경우도 있음.)
        /// </summary>
        public MeterStatus MeterStatus {
            get => _meterStatus;
            set => SetProperty(ref _meterStatus, value);
        }
        private MngType _mngType;
        /// <summary>
        /// 검침기 교체 유형 값/ 20000:신규 가스검침기 설치, 20010:기존 가스검침기 유지, 20100:불량 가스검침기 교체, 20110:가스검침기 회수
        /// </summary>
        public MngType MngType {
            get => _mngType;
            set => SetProperty(ref _mngType, value);
        }
        private MngReplaceType _mngReplaceType;
        /// <summary>
        /// 교체 원인 값/ 100:정상, 102:전지만료, 201:가스차단후 저압압력발생, 202:누출, 40000:불량기사용
        /// </summary>
        public MngReplaceType MngReplaceType {
            get => _mngReplaceType;
            set => SetProperty(ref _mngReplaceType, value);
        }
        private MeterWorkerType _meterWorkerType;
        /// <summary>
        /// 검침기 작업 유형 값/ 9000:인원투입(KGS), 9001:인원투입(회사&연계업체), 9002:원격검침(KGS), 9003:원격검침(회사&연계업체), 9100:기타
        /// </summary>
        public MeterWorkerType MeterWorkerType {
            get => _meterWorkerType;
            set => SetProperty(ref _meterWorkerType, value);
        }
        private string _reqReason;
        /// <summary>
        /// 이력 등록 사유
        /// </summary>
        public string? ReqReason {
            get => _reqReason;
            set => SetProperty(ref _reqReason, value);
        }

        private string _dataOutDt;
        /// <summary>
        /// 데이터 유출 일자 YYYYMMDD
        /// </summary>
		public string? DataOutDt {
            get => _dataOutDt;
            set => SetProperty(ref _dataOutDt, value);
        }
        /// <summary>
        /// 데이터 유출 일자
        /// </summary>
        public string? ConvertDataOutDt {
            // Computed on each read and not backed by a field; SetProperty on DataOutDt notifies
            // only DataOutDt, so this display value refreshes only when the binding rereads it.
            get {
                // Null or empty yields an empty string, never null, so bindings show a blank cell.
                if(!string.IsNullOrEmpty(DataOutDt)) {
                    // 날짜 포맷을 변환하려는 로직
                    if(DateTime.TryParseExact(DataOutDt, "yyyyMMdd", null, System.Globalization.DateTimeStyles.None, out DateTime parsedDate)) {
                        // For example "20240315" becomes "2024-03-15".
                        return parsedDate.ToString("yyyy-MM-dd");
                    }
                    // A value that does not parse as yyyyMMdd is shown unchanged instead of being
                    // dropped, so odd server values stay visible.
                    return DataOutDt;
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// 데이터 유출 일자 완료/ 미완료 상태 표시 값
        /// </summary>
        public string? DataOutStatus {
            get {
                // Completion is judged only by whether a date string exists; any non-empty value,
                // even one that fails to parse, counts as done.
                if(DataOutDt.IsNullOrEmpty()) {
                    return $"미완료";
                } else {
                    return $"완료";
                }
            }
        }
        private string _dataOut2Dt;
        /// <summary>
        /// 2차 데이터 유출 일자 YYYYMMDD
        /// </summary>
		public string? DataOut2Dt {
            get => _dataOut2Dt;
            set => SetProperty(ref _dataOut2Dt, value);
        }
        /// <summary>
        /// 2차 데이터 유출 일자
        /// </summary>
        public string? ConvertDataOut2Dt {
            get {
                // Same rule as the first export date: empty gives an empty string, unparsable text
                // is returned as is.
                if(!string.IsNullOrEmpty(DataOut2Dt)) {
                    // 날짜 포맷을 변환하려는 로직
                    if(DateTime.TryParseExact(DataOut2Dt, "yyyyMMdd", null, System.Globalization.DateTimeStyles.None, out DateTime parsedDate)) {
                        return parsedDate.ToString("yyyy-MM-dd");
                    }
                    return DataOut2Dt;
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// 2차 데이터 유출 일자 완료/ 미완료 상태 표시 값
        /// </summary>
        public string? DataOut2Status {
            get {
                // The second export status is independent of the first; a record can show the
                // first as done and the second as not done.
                if(DataOut2Dt.IsNullOrEmpty()) {
                    return $"미완료";
                } else {
                    return $"완료";
                }
            }
        }
        private int _dataOutUsrSeqId;
        /// <summary>
        /// 데이터 유출자 USER ID FK
        /// </summary>
        public int DataOutUsrSeqId {
            get => _dataOutUsrSeqId;
            set => SetProperty(ref _dataOutUsrSeqId, value);
        }
        private int _dataOut2UsrSeqId;
        /// <summary>
        /// 2차 유출자 USER ID FK
        /// </summary>
        public int DataOut2UsrSeqId {
            get => _dataOut2UsrSeqId;
            set => SetProperty(ref _dataOut2UsrSeqId, value);
        }
        private string _meterAddInfo;
        /// <summary>
        /// 계량기 추가정보(원격검침기 종류, 볼밸브 정보 등) "type_info"
        /// </summary>
        public string? MeterAddInfo {
            get => _meterAddInfo;
            set => SetProperty(ref _meterAddInfo, value);
        }
        private string _meterAddIndex;
        /// <summary>
        /// 계량기 보조인덱스 "index" ( = USKYVALVE)
        /// </summary>
        public string? MeterAddIndex {
            get => _meterAddIndex;
            set => SetProperty(ref _meterAddIndex, value);
        }
        private string _recentMaintenanceKey;
        /// <summary>
        /// 최근 유지보수내역 KEY
        /// </summary>
        public string? RecentMaintenanceKey {
            get => _recentMaintenanceKey;
            set => SetProperty(ref _recentMaintenanceKey, value);
        }

        private string _recentMeterJobKey;
        /// <summary>
        /// 최근 계량기 작업 구분 KEY
        /// </summary>
        public string? RecentMeterJobKey {
            get => _recentMeterJobKey;
            set => SetProperty(ref _recentMeterJobKey, value);
        }
        private bool _isComplete;
        /// <summary>
        /// 계량기 설치 완료여부
        /// </summary>
        public bool IsComplete {
            get => _isComplete;
            set => SetProperty(ref _isComplete, value);
        }
        private bool _isActive;
        /// <summary>
        /// 활성화 여부
        /// </summary>
        public bool IsActive {
            get => _isActive;
            set => SetProperty(ref _isActive, value);
        }

        private UserItemInfo _meterUserInfo;
        /// <summary>
        /// 조회된 계량기 작업자 정보
        /// </summary>
		public UserItemInfo? MeterUserInfo {
            get => _meterUserInfo;
            set => SetProperty(ref _meterUserInfo, value);
        }
        private UserItemInfo _dataOutUsrInfo;
        /// <summary>
        /// 조회된 데이터 유출자 정보
        /// </summary>
		public UserItemInfo? DataOutUsrInfo {
            get => _dataOutUsrInfo;
            set => SetProperty(ref _dataOutUsrInfo, value);
        }
        private UserItemInfo _dataOut2UsrInfo;
        /// <summary>
        /// 조회된 2차 데이터 유출자 정보
        /// </summary>
		public UserItemInfo? DataOut2UsrInfo {
            get => _dataOut2UsrInfo;
            set => SetProperty(ref _dataOut2UsrInfo, value);
        }

        private string _workDivisionCode;
        /// <summary>
        /// 작업 구분 코드 ("정기교체", "분실" 등)
        /// </summary>
        public string? WorkDivisionCode {
            get => _workDivisionCode;
            set => SetProperty(ref _workDivisionCode, value);
        }

        private string _workReasonCode;
        /// <summary>
        /// 조치 상세 사유 코드 ("보안 정책에 따른 정기 교체" 등)
        /// </summary>
        public string? WorkReasonCode {
            get => _workReasonCode;
            set => SetProperty(ref _workReasonCode, value);
        }

        private CommonCodeInfoDtoViewModel _workDivisionCodeInfo;
        /// <summary>
        /// 작업 구분 상세 코드 정보
        /// </summary>
        public CommonCodeInfoDtoViewModel? WorkDivisionCodeInfo {
            get => _workDivisionCodeInfo;
            set => SetProperty(ref _workDivisionCodeInfo, value);
        }

        private CommonCodeInfoDtoViewModel _workReasonCodeInfo;
        /// <summary>
        /// 조치 상세 사유 코드 정보
        /// </summary>
        public CommonCodeInfoDtoViewModel? WorkReasonCodeInfo {
            get => _workReasonCodeInfo;
            set => SetProperty(ref _workReasonCodeInfo, value);
        }
        private CommonCodeInfoDtoViewModel _workReason2CodeInfo;
        /// <summary>
        /// 조치 상세 사유 코드 2 정보
        /// </summary>
        public CommonCodeInfoDtoViewModel? WorkReason2CodeInfo {
            get => _workReason2CodeInfo;
            set => SetProperty(ref _workReason2CodeInfo, value);
        }

        private ApprovalStatus _approvalStatus;
        /// <summary>
        /// 데이터 유출 승인 상태 / 0: 승인, 1: 미승인 , 2: 만료, 3: 반려 (기본값은 미승인 상태)
        /// </summary>
        public ApprovalStatus ApprovalStatus {
            get => _approvalStatus;
            set => SetProperty(ref _approvalStatus, value);
        }

        private DateTime _approvalDt;
        /// <summary>
        /// 데이터 유출 승인 일시
        /// </summary>
		public DateTime ApprovalDt {
            get => _approvalDt;
            set => SetProperty(ref _approvalDt, value);
        }

        private int _approvalUsrSeqId;
        /// <summary>
        /// 데이터 유출 승인자 USER ID FK
        /// </summary>
        public int ApprovalUsrSeqId {
            get => _approvalUsrSeqId;
            set => SetProperty(ref _approvalUsrSeqId, value);
        }
        private UserItemInfo _approvalUsrInfo;
        /// <summary>
        /// 조회된 승인자 정보
        /// </summary>
		public UserItemInfo? ApprovalUsrInfo {
            get => _approvalUsrInfo;
            set => SetProperty(ref _approvalUsrInfo, value);
        }
        #endregion
        public HistoryByMeterUnitMaintenanceDtoViewModel(ViewModelBase parentViewModel = null)
            : base(parentViewModel) {

            WhoAmI = "계량기 변경 이력 정보  DTO VM";
            // Every instance, including ones built for copies, points at the shared main view
            // model instance rather than at the parent passed in.
            this.MainVM = ViewModelMain.Instance;
        }

        #region 얕은 복사, 깊은 복사
        /// <summary>
        /// 현재 개체에 대한 복사본을 만드는 역할
        /// </summary>
        /// <returns></returns>
        protected virtual HistoryByMeterUnitMaintenanceDtoViewModel ShallowCopy() {
            // MemberwiseClone copies references, so the copy shares user info, code info and any
            // other reference members with this object.
            return (HistoryByMeterUnitMaintenanceDtoViewModel)this.MemberwiseClone();
        }

        /// <summary>
        /// 원본 개체와 그 하위 개체를 포함하여 모두 복사하여 완전히 새로운 개체를 생성
        /// </summary>
        /// <returns></returns>
        public virtual HistoryByMeterUnitMaintenanceDtoViewModel DeepCopy() {
            // Starts from a memberwise copy so every value field is carried over, then replaces
            // reference members one by one below.
            HistoryByMeterUnitMaintenanceDtoViewModel cloneObj = (HistoryByMeterUnitMaintenanceDtoViewModel)this.MemberwiseClone();
            // Clears state copied from the source before anything else is attached; doing this
            // after the reassignments could undo them.
            cloneObj.ResetCloneState();
            
            //작업자 정보
            cloneObj.SaveUserInfo = SaveUserInfo?.DeepCopy();
            cloneObj.ModifyUserInfo = ModifyUserInfo?.DeepCopy();

            //사용자 정보
            cloneObj.MeterUserInfo = MeterUserInfo?.DeepCopy();
            cloneObj.DataOutUsrInfo = DataOutUsrInfo?.DeepCopy();
            cloneObj.DataOut2UsrInfo = DataOut2UsrInfo?.DeepCopy();
            cloneObj.ApprovalUsrInfo = ApprovalUsrInfo?.DeepCopy();

            cloneObj.WorkDivisionCodeInfo = WorkDivisionCodeInfo?.DeepCopy(); //작업 구분 코드 정보
            // The copied code info would otherwise still name the source object as its parent; it
            // is repointed to the clone so it reports to the new owner.
            cloneObj.WorkDivisionCodeInfo?.ChangeParentViewModel(cloneObj);

            cloneObj.WorkReasonCodeInfo = WorkReasonCodeInfo?.DeepCopy(); //조치 상세 사유 코드 정보
            cloneObj.WorkReasonCodeInfo?.ChangeParentViewModel(cloneObj);

            // Second reason code follows the same copy-then-reparent order; the reparent must come
            // after the assignment or it would act on the source's instance.
            cloneObj.WorkReason2CodeInfo = WorkReason2CodeInfo?.DeepCopy(); //조치 상세 사유 코드 정보
            cloneObj.WorkReason2CodeInfo?.ChangeParentViewModel(cloneObj);

            return cloneObj;
        }

        // IClonable 인터페이스 구현
        public object Clone() {
            // Clone always returns a deep copy, never the shallow one.
            return DeepCopy();
        }
        #endregion
    }
}
