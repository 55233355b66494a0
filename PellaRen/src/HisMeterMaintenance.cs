using LanvoRix;

namespace PellaRen
{
    /// <summary>
    /// 계량기 일자별 변경 이력
    /// </summary>
    [Table("WTIHIS_METER_MAINTENANCE_TB")]
    public class HisMeterMaintenance : BaseDml
    {
        #region properties

        // 계량기 유지보수 고유 ID
        [Column("METER_MAINTENANCE_ID")]
        public int MeterMaintenanceId { get; set; }

        // 계량기 유지보수 키(유지보수 이력 관리 키)
        [Column("METER_MAINTENANCE_KEY")]
        public string MeterMaintenanceKey { get; set; }

        // 승인 지연 여부(null: 결과 없음, 1: N, 2: Y)
        [Column("TRANSFER_FLAG")]
        public TransferFlag TransferFlag { get; set; }

        // 이력 타입(0: 작업 없음(Ready), 1: 전량 갱신2, 2: 고지서 옮기기(M), 3: 고지서 옮기기(G), 4: 계량기 접근 실패, 11: 수도도면 부착, 21: 장수기 갱신, 31: 계량기 교체, 32: 계량기 고장 등록, 33: 계량기 교체 철회, 34: 계량기 철회)
        [Column("TASK_TYPE")]
        public MeterTaskType TaskType { get; set; }

        // 작업 상태(0: Ready, 1: 성공, 2: 실패)
        [Column("TASK_STTUS")]
        public ReqTaskStatus TaskStatus { get; set; }

        // 로그
        [Column("TASK_FAIL_LOG")]
        public string TaskFailLog { get; set; }

        // 대상지 키(원본)
        [Column("ORI_SUY_PK_MAIN")]
        public string? OriSuyPkMain { get; set; }

        // 대상지 키(대상)
        [Column("TGT_SUY_PK_MAIN")]
        public string? TgtSuyPkMain { get; set; }

        // 계량기 매핑 키 (원본)
        [Column("ORI_METER_MAP_KEY")]
        public string OriMeterMapKey { get; set; }

        // 계량기 매핑 키(대상)
        [Column("TGT_METER_MAP_KEY")]
        public string TgtMeterMapKey { get; set; }

        // 등록 일시
        [Column("REQ_DT")]
        public string ReqDt { get; set; }

        // std_etl_user_info.USR_SEQ_ID 사용, 요청자 ID
        [Column("REQ_USR_SEQ_ID")]
        public int ReqUserSeqId { get; set; } = 0;

        // 요청자의 요청 비고
        [Column("REQ_NOTE")]
        public string ReqNote { get; set; }

        // 승인 혹은 반려 일시
        [Column("APPROVAL_DT")]
        public string ApprovalDt { get; set; }

        // std_etl_user_info.USR_SEQ_ID 사용, 승인 혹은 반려자 ID
        [Column("APPROVAL_USR_SEQ_ID")]
        public int ApprovalUserSeqId { get; set; } = 0;

        // 승인 혹은 반려자의 비고
        [Column("APPROVAL_NOTE")]
        public string ApprovalNote { get; set; }

        // 원본 승인 요청 파일 고유 키
        [Column("ORI_APPROVAL_KEY")]
        public string OriApprovalKey { get; set; }

        // 대상 승인 요청 파일 고유 키
        [Column("TGT_APPROVAL_KEY")]
        public string TgtApprovalKey { get; set; }

        // 원본 유지보수 이력 키
        [Column("ORI_MAINTENANCE_KEY")]
        public string OriMaintenanceKey { get; set; }

        // 대상 유지 보수 이력 키
        [Column("TGT_MAINTENANCE_KEY")]
        public string TgtMaintenanceKey { get; set; }

        // 이미지 이력 이력 전달 여부
        [Column("TRANS_IMG_YN")]
        public bool IsTransImg { get; set; } = false;

        // 계량기 전달 여부(결측, 이동, 교체는 현장 SW 특성상 Y)
        [Column("TRANS_METER_YN")]
        public bool IsTransMeter { get; set; } = false;

        // 자동 승인 여부
        [Column("AUTO_APPROVAL_YN")]
        public bool IsAutoApproval { get; set; } = false;

        // 계량기 단위 회수 여부(NONE: 회수할 계량기가 없음, ONCE: 계량기를 회수했음, CONTU: 계량기 회수 중임)
        [Column("IS_METER_UNIT_RECALL")]
        public IsMeterUnitRecall IsMeterUnitRecall { get; set; }

        // 계량기 단위 회수 시 회수한 장소(계량기 단위 회수 시에만 사용됨, 계량기 단위 회수 이력과 연동)
        [Column("RECALL_LOCATION")]
        public string RecallLocation { get; set; }

        // 계량기 단위 회수 시 회수한 장소의 비고(계량기 단위 회수 시에만 사용됨)
        [Column("RECALL_LOCATION_NOTE")]
        public string RecallLocationNote { get; set; }
        #endregion properties

        #region relative

        // 요청자 정보(std_etl_user_info.USR_SEQ_ID) 사용
        public UserBasicData? ReqUserInfo { get; set; }

        // 승인 혹은 반려자 정보(std_etl_user_info.USR_SEQ_ID) 사용
        public UserBasicData? ApprovalUserInfo { get; set; }

        #endregion
    }

    /// <summary>
    /// WTIHIS_METER_MAINTENANCE_TB를 사용하는 계량기 이력 변경 확장 모델(관련 정보를 포함)
    /// </summary>
    /// <remarks>HisMeterMaintenance를 상속받아 사용</remarks>
    [Table("WTIHIS_METER_MAINTENANCE_TB")]
    public class HisMeterMaintenanceExtension : HisMeterMaintenance
    {
        #region extension - target info

        // 원본 대상지 추가 정보(장소, 맵 핀(핀 종류, 핀 번호(인덱스)) 등의 정보)
        public TargetInfo? OriTargetInfo { get; set; }

        // 대상 대상지 추가 정보(장소, 맵 핀(핀 종류, 핀 번호(인덱스)) 등의 정보)
        public TargetInfo? TgtTargetInfo { get; set; }

        #endregion extension - target info
    }
}
