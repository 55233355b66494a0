using LanvoRix;

namespace PellaRen
{
    /// <summary>
    /// 계량기 일자별 변경 이력
    /// </summary>
    [Table("WTIHIS_METER_SUYONGGA_MAP_TB")]
    public class HisMeterSuyonggaMap : BaseDml
    {
        #region properties
        // 계량기 수용가 매핑 고유 ID
        [Column("METER_SUYONGGA_MAP_ID")]
        public int MeterSuyonggaMapId { get; set; }

        // 계량기 수용가 매핑 키(계량기 단위 이력 추적 키)
        [Column("METER_SUYONGGA_MAP_KEY")]
        public string MeterSuyonggaMapKey { get; set; }

        // 프로젝트 업체 매핑 고유 ID
        [Column("PROJECT_COMPANY_MAP_ID")]
        public int ProjectCompanyMapId { get; set; }

        // 대상지 장소 고유 키
        [Column("SUY_PK_MAIN")]
        public string SuyPkMain { get; set; }

        // STD_ETL_USER_INFO 테이블을 이용한 계량원 ID
        [Column("METER_USR_SEQ_ID")]
        public int MeterUserSeqId { get; set; } = 0;

        // 계량기 종류(맨손, 유수식 등등)
        [Column("METER_TYPE")]
        public string MeterType { get; set; }

        // 계량기 상태(준비, 납부, 미기록, 홈미비, 폐전 등등 크롤러에서 받은 정보)
        [Column("METER_STTUS")]
        public MeterStatus MeterStatus { get; set; } = MeterStatus.할당;

        // 계량기 관리 방법(1: 직접 수정, 2: 수도계량기 교체)
        [Column("MNG_TYPE")]
        public MngType MngType { get; set; }

        // 수도계량기 교체 시 교체 성격(교체 없음, 동구경 교체, 구경 변경 교체)
        [Column("MNG_REPLACE_TYPE")]
        public MngReplaceType MngReplaceType { get; set; }

        // 유지보수 승인 상태(0: 승인 대기, 1: 승인 요청, 2:승인, 3: 반려, 4: 결과 없음)
        [Column("APPROVAL_STTUS")]
        public ApprovalStatus ApprovalStatus { get; set; } = ApprovalStatus.미승인;

        // 계량원 타입
        [Column("METER_WORKER_TYPE")]
        public MeterWorkerType MeterWorkerType { get; set; }

        // 계량기 되돌림 사유
        [Column("REQ_REASON")]
        public string ReqReason { get; set; }

        // 계량기 되돌림 일시
        [Column("DATA_OUT_DT")]
        public string DataOutDt { get; set; }

        // std_etl_user_info.USR_SEQ_ID 사용, 대상지 데이터 반출 승인자 ID
        [Column("DATA_OUT_USR_SEQ_ID")]
        public int DataOutUsrSeqId { get; set; } = 0;

        // 메타 정보로 구성된 계량원 추가 JSON 정보(UPDATE 시 jsonb for PostgreSQL, JSON_MODIFY for MS-SQL)
        [Column("METER_ADD_INDEX")]
        public string? MeterAddIndex { get; set; }

        // 현장 소프트웨어 고유 키
        [Column("RECENT_METER_JOB_KEY")]
        public string RecentMeterJobKey { get; set; }

        // 전량 갱신 2 유지보수 키
        [Column("RECENT_MAINTENANCE_KEY")]
        public string RecentMaintenanceKey { get; set; }

        // 해당 계량기 수행 계량원의 작업의 초기 완료 여부(맨손검침, 통합검침 등의 아무 모바일 계량작업이나 시작하면 활성 알림을 주지만 실적 완료가 되었을 경우만 TRUE가 됨)
        [Column("COMPLETE_YN")]
        public bool IsComplete { get; set; } = false;

        // 여신 수용가 활성 상태
        [Column("ACTIVE_YN")]
        public bool IsActive { get; set; } = false;

        // 계량기 유형 변경 회수 구분(계량기 이상, 기타, 고장1회, 결측1회, 동파, 화재, 침수, 미러, 노출, 교체1회, 교체2회)
        [Column("WORK_DIVISION_CODE")]
        public string WorkDivisionCode { get; set; }

        // 계량기 유형 변경 사유(상세사항)
        [Column("WORK_REASON_CODE")]
        public string WorkReasonCode { get; set; }

        // 계량기 유형 변경 완료 일시(철회 과정 불필요, 관련 사항 계량기 되돌림 쪽에 기록리, 자세한 설명은 excel)
        [Column("DATA_OUT2_DT")]
        public string DataOut2Dt { get; set; }

        // std_etl_user_info.USR_SEQ_ID 사용, 계량기 유형 변경 수행 담당자
        [Column("DATA_OUT2_USR_SEQ_ID")]
        public int DataOut2UsrSeqId { get; set; } = 0;

        // 승인(반려)한 일시
        [Column("APPROVAL_DT")]
        public string ApprovalDt { get; set; }

        // 승인(반려)한 사람
        [Column("APPROVAL_USR_SEQ_ID")]
        public int ApprovalUsrSeqId { get; set; } = 0;

        #endregion properties

        #region additional info

        // 계량기 추가정보, 동적 JSON 정도
        public string? MeterAddInfo { get; set; }

        #endregion additional info


        #region relative

        // 계량기 담당자 정보(std_etl_user_info.USR_SEQ_ID) 사용
        public UserBasicData? MeterUserInfo { get; set; }

        // 계량기 되돌림 승인 정보(std_etl_user_info.USR_SEQ_ID) 사용
        public UserBasicData? DataOutUsrInfo { get; set; }

        // 계량기 유형 변경 승인 정보(std_etl_user_info.USR_SEQ_ID) 사용
        public UserBasicData? DataOut2UsrInfo { get; set; }

        // 계량기 승인(반려) 정보(std_etl_user_info.USR_SEQ_ID) 사용
        public UserBasicData? ApprovalUsrInfo { get; set; }

        // 계량기 유형 변경 회수 구분(계량기 이상, 기타, 고장1회, 결측1회, 동파, 화재, 침수, 미러, 노출, 교체1회, 교체2회) 코드 정보
        public CommonCodeInfo? WorkDivisionCodeInfo { get; set; }
        /// <summary>
        /// None of these CommonCodeInfo members or user-info members has a Column attribute, so the
        /// table mapping never fills them. The code information for WorkDivisionCode and
        /// WorkReasonCode must be loaded and assigned separately, after the row itself is read.
        /// Leaving them null is expected whenever that lookup is skipped, so callers must
        /// null-check before they use the code names.
        /// </summary>
        public CommonCodeInfo? WorkReasonCodeInfo { get; set; }
        /// <summary>
        /// This second reason code object has no matching column on this model, so whatever fills
        /// it decides its source. It stays null unless that step sets it. Keep it separate from
        /// WorkReasonCodeInfo so that changing one never overwrites the other.
        /// </summary>
        public CommonCodeInfo? WorkReason2CodeInfo { get; set; }

        /// <summary>
        /// Computed only from MeterStatus, so it is never stored or mapped. MeterStatus defaults to
        /// 할당 (작업대기), so a freshly constructed instance reports true until a real status is assigned.
        /// If code relies on this flag to tell loaded rows from new ones, the default must stay
        /// 할당. A change to that default would silently flip the result for every unloaded
        /// object.
        /// </summary>
        public bool IsStatusReady => MeterStatus == MeterStatus.할당;
        #endregion
    }

    #region 계량기 수용가 관련

    /// <summary>
    /// 대상지 마다 선택된 계량기 정보 리스트
    /// </summary>
    [Table("WTIHIS_METER_SUYONGGA_MAP_TB")]
    public class HisMeterSuyonggaMapPerCompany: BaseModel
    {
        // 프로젝트 업체 매핑 고유 ID
        [Column("PROJECT_COMPANY_MAP_ID")]
        public int ProjectCompanyMapId { get; set; }

        // 계량기 상태(준비, 납부, 미기록, 홈미비, 폐전 등등 크롤러에서 받은 정보)
        [Column("METER_STTUS")]
        public MeterStatus MeterStatus { get; set; } = MeterStatus.할당;

        // 계량기 관리 방법(1: 직접 수정, 2: 수도계량기 교체)
        [Column("MNG_TYPE")]
        public MngType MngType { get; set; }

        // ID에 대한 유실 계량기 수량
        [Column("CNT")]
        public int Cnt { get; set; }
    }

    /// <summary>
    /// 대상지 마다 선택된 계량기 정보 리스트
    /// </summary>
    [Table("WTIHIS_METER_SUYONGGA_MAP_TB")]
    public class HisMeterSuyonggaMapPerWorker : BaseModel
    {
        // STD_ETL_USER_INFO 테이블을 이용한 계량원 ID
        [Column("METER_USR_SEQ_ID")]
        public int MeterUserSeqId { get; set; } = 0;

        // ID에 대한 유실 계량기 수량
        [Column("CNT")]
        public int Cnt { get; set; }
    }

    #endregion

}
