using LanvoRix;

namespace PellaRen;

/// <summary>
/// AMI 원격개폐기 교체 프로젝트 수용가 배정 테이블
/// </summary>
[Table("WTIHIS_PROJECT_SUYONGGA_MAP_TB")]
public class HisProjectSuyonggaMap : BaseDml
{
    #region [기본 필드]
    /// <summary>
    /// 정보 생성 후 DB에 저장된 PK
    /// </summary>
    [Column("MAP_ID")]
    public int MapId { get; set; }

    /// <summary>
    /// 맵 pk (유니크)
    /// </summary>
    [Column("MAP_KEY")]
    public string MapKey { get; set; }

    /// <summary>
    ///  프로젝트-업체 맵핑 pk
    /// </summary>
    [Column("PROJECT_COMPANY_MAP_ID")]
    public int ProjectCompanyMapId { get; set; }

    /// <summary>
    /// 공사 회사 pk
    /// </summary>
    [Column("AS_COMPANY_ID")]
    public int AsCompanyId { get; set; }

    /// <summary>
    /// 수용가 PK
    /// </summary>
    [Column("SUY_PK_MAIN")]
    public string SuyPkMain { get; set; }

    /// <summary>
    /// 팀 ID
    /// -1 은 팀 미지정
    /// </summary>
    [Column("TEAM_ID")]
    public int TeamId { get; set; }

    /// <summary>
    /// RM 담당자의 UserSeqId
    /// -1 은 담담자 미지정
    /// </summary>
    [Column("RM_UNIT_USR_SEQ_ID")]
    public int RmUnitUesrSeqId { get; set; }

    /// <summary>
    /// 가장 최근 등록된 교체 내역 pk
    /// </summary>
    [Column("RECENT_MAINTENANCE_KEY")]
    public string? RecentMaintenanceKey { get; set; }

    /// <summary>
    /// 가장 최근 등록된(진행중인) rm job의 key
    /// (RmJob 은 확장 클래스)
    /// </summary>
    [Column("RECENT_RM_JOB_KEY")]
    public string? RecentRmJobKey { get; set; }

    /// <summary>
    /// 작업 상태
    /// </summary>
    [Column("BUILD_STTUS")]
    public BuildStatus BuildStatus { get; set; }

    /// <summary>
    /// 표시 방법
    /// </summary>
    [Column("DISPLAY_TYPE")]
    public DisplayType DisplayType { get; set; }

    /// <summary>
    /// 작업자 종류 구분 (교체업체, 업체 APP 작업자)
    /// </summary>
    [Column("RM_WORKER_TYPE")]
    public RmWorkerType RmWorkerType { get; set; }

    /// <summary>
    /// 작업 순서 (마을번호-이장번호순)
    /// </summary>
    [Column("WORK_ORDER")]
    public string WorkOrder { get; set; }

    /// <summary>
    /// 우선시공 여부
    /// </summary>
    [Column("PRIORITY_WORK_YN")]
    public bool IsPriorityWork { get; set; } = false;

    /// <summary>
    /// 수용가-교체 매핑 반려 사유
    /// </summary>
    [Column("REJECT_REASON")]
    public string? RejectReason { get; set; }

    /// <summary>
    /// 수용가-교체 매핑 작업 완료 여부
    /// </summary>
    [Column("COMPLETE_YN")]
    public bool IsComplete { get; set; } = false;

    /// <summary>
    /// 사용 여부
    /// </summary>
    [Column("ACTIVE_YN")]
    public bool IsActive { get; set; }

    /// <summary>
    /// 비고
    /// </summary>
    [Column("NOTE")]
    public string? Note { get; set; }
    #endregion

    #region [관계 객체]
    /// <summary>
    /// RM 매핑 담당유저의 내부 key / 진행상태 등 부가정보
    /// </summary>
    public UserBasicData? RmUnitUserInfo { get; set; }

    /// <summary>
    /// 만약 업체 이름 보내야할 경우 넣기 - 현재 안씀
    /// </summary>
    public string? AsCompanyName { get; set; }
    #endregion
}
