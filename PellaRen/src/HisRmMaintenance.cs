using LanvoRix;

namespace PellaRen;

/// <summary>
/// 교체 원격개폐기 이력 관리 테이블
/// (TaskType = 교체, 철회 등 'Transfer' / 회수 등  'Recall')
/// </summary>
[Table("WTIHIS_RM_MAINTENANCE_TB")]
public class HisRmMaintenance : BaseDml
{
    /// <summary>
    /// 정보 생성 후 DB에 저장된 PK
    /// </summary>
    [Column("RM_MAINTENANCE_ID")]
    public int RmMaintenanceId { get; set; }

    /// <summary>
    /// 정보 식별 pk
    /// </summary>
    [Column("RM_MAINTENANCE_KEY")]
    public string RmMaintenanceKey { get; set; }

    /// <summary>
    /// 프로젝트-교체수용가 이력 상태
    /// </summary>
    [Column("TRANSFER_FLAG")]
    public TransferFlag TransferFlag { get; set; }

    /// <summary>
    /// 작업 유형
    /// </summary>
    [Column("TASK_TYPE")]
    public TaskType TaskType { get; set; }

    /// <summary>
    /// 요청 작업 상태 정보
    /// </summary>
    [Column("TASK_STTUS")]
    public ReqTaskStatus TaskStatus { get; set; }

    /// <summary>
    /// 작업 실패 원인
    /// </summary>
    [Column("TASK_FAIL_LOG")]
    public string? TaskFailLog { get; set; }

    /// <summary>
    /// 원본 수용가 PK
    /// </summary>
    [Column("ORI_SUY_PK_MAIN")]
    public string? OriSuyPkMain { get; set; }

    /// <summary>
    /// 대상 수용가 PK
    /// </summary>
    [Column("TGT_SUY_PK_MAIN")]
    public string TgtSuyPkMain { get; set; }

    /// <summary>
    /// 원본 RM 유닛 pk
    /// </summary>
    [Column("ORI_RM_UNIT_KEY")]
    public string OriRmUnitKey { get; set; }

    /// <summary>
    /// 대상 RM 유닛 pk
    /// </summary>
    [Column("TGT_RM_UNIT_KEY")]
    public string TgtRmUnitKey { get; set; }

    /// <summary>
    /// 요청 일시
    /// </summary>
    [Column("REQ_DT")]
    public string ReqDt { get; set; }

    /// <summary>
    /// 요청한 user pk
    /// </summary>
    [Column("REQ_USR_SEQ_ID")]
    public int ReqUserSeqId { get; set; }

    /// <summary>
    /// 요청 사유 비고
    /// </summary>
    [Column("REQ_NOTE")]
    public string? ReqNote { get; set; }

    /// <summary>
    /// 승인 일시
    /// </summary>
    [Column("APPROVAL_DT")]
    public string? ApprovalDt { get; set; }

    /// <summary>
    /// 승인한 user pk
    /// </summary>
    [Column("APPROVAL_USR_SEQ_ID")]
    public int ApprovalUserSeqId { get; set; }

    /// <summary>
    /// 승인 비고
    /// </summary>
    [Column("APPROVAL_NOTE")]
    public string? ApprovalNote { get; set; }

    /// <summary>
    /// 원본 정보 pk (교체일 경우 없음, 삭제일경우 삭제하는 pk, 교체로 삭제하는 경우 ex) 1.45에서 53으로 or 53으로 바로 등록 된 수용가 삭제
    /// </summary>
    [Column("ORI_APPROVAL_KEY")]
    public string? OriApprovalKey { get; set; }

    /// <summary>
    /// 대상 정보 pk (교체일 경우 교체승인 pk, 삭제일 경우 삭제 승인 pk)
    /// </summary>
    [Column("TGT_APPROVAL_KEY")]
    public string? TgtApprovalKey { get; set; }

    /// <summary>
    /// 원본 교체내역 pk
    /// </summary>
    [Column("ORI_MAINTENANCE_KEY")]
    public string? OriMaintenanceKey { get; set; }

    /// <summary>
    /// 대상 교체내역 pk
    /// </summary>
    [Column("TGT_MAINTENANCE_KEY")]
    public string TgtMaintenanceKey { get; set; }

    /// <summary>
    /// 사진 수용 여부
    /// </summary>
    [Column("TRANS_IMG_YN")]
    public bool IsTransImg { get; set; } = false;

    /// <summary>
    /// RM 설정 수용 여부
    /// </summary>
    [Column("TRANS_RM_YN")]
    public bool IsTransRm { get; set; } = false;

    /// <summary>
    /// 검침이력 수용 여부
    /// </summary>
    [Column("TRANS_GUMCHIM_YN")]
    public bool IsTransGumchim { get; set; } = false;

    /// <summary>
    /// 프로젝트 정보 수용 여부
    /// </summary>
    [Column("TRANS_PROJECT_YN")]
    public bool IsTransProject { get; set; } = false;

    /// <summary>
    /// 자동 승인 여부
    /// </summary>
    [Column("AUTO_APPROVAL_YN")]
    public bool IsAutoApproval { get; set; }

    /// <summary>
    /// 원격개폐기 회수 위치
    /// </summary>
    [Column("RECALL_LOCATION")]
    public string? RecallLocation { get; set; }

    /// <summary>
    /// 원격개폐기 회수 위치 비고
    /// </summary>
    [Column("RECALL_LOCATION_NOTE")]
    public string? RecallLocationNote { get; set; }
    #region [부가 정보]
    /// <summary>
    /// RM 복구 여부
    /// </summary>
    [Column("RESTORE_RM_YN")]
    public bool IsRestoreRm { get; set; } = true;

    /// <summary>
    /// RM 유닛 회수 여부
    /// </summary>
    [Column("IS_RM_UNIT_RECALL")]
    public IsRmUnitRecall IsRmUnitRecall { get; set; } = IsRmUnitRecall.회수_완료;
    /// <summary>
    /// 요청자 추가 정보
    /// </summary>
    public UserBasicData? ReqUserInfo { get; set; }

    /// <summary>
    /// 승인자 추가 정보
    /// </summary>
    public UserBasicData? ApprovalUserInfo { get; set; }
    #endregion
}
