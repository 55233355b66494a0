using LanvoRix;

namespace PellaRen;

/// <summary>
/// 교체설정 이력 내역
/// </summary>
[Table("WTIHIS_SUYONGGA_MAINTENANCE_TB")]
public class HisSuyonggaMaintenance: BaseDml
{
    /// <summary>
    /// Database-generated id. Lookups across tables go through MaintenanceKey instead.
    /// </summary>
    [Column("MAINTENANCE_ID")]
    public int MaintenanceId { get; set; }
    /// <summary>
    /// 정보 식별 pk
    /// </summary>
    [Column("MAINTENANCE_KEY")]
    public string MaintenanceKey { get; set; }

    /// <summary>
    /// 기준일자
    /// </summary>
    [Column("BASE_DT")]
    public string BaseDT { get; set; }

    /// <summary>
    /// 수용가 기본 PK
    /// </summary>
    [Column("SUY_PK_MAIN")]
    public string SuyPkMain { get; set; }

    /// <summary>
    /// 작업 순서
    /// </summary>
    [Column("WORK_SEQ")]
    public int WorkSeq { get; set; }

    /// <summary>
    /// 교체 형태
    /// </summary>
    [Column("MNG_TYPE")]
    public MngType MngType { get; set; }

    /// <summary>
    /// 사유(카테고리)
    /// </summary>
    [Column("MNG_REASON")]
    public string MngReason { get; set; }

    /// <summary>
    /// 비고 인덱스(이유)
    /// </summary>
    [Column("MNG_NOTE_INDEX")]
    public string? MngNoteIndex { get; set; }

    /// <summary>
    /// 비고
    /// </summary>
    [Column("MNG_NOTE")]
    public string? MngNote { get; set; }

    /// <summary>
    /// 교체 결과
    /// </summary>
    [Column("MNG_RST")]
    public MngRst MngRst { get; set; }

    /// <summary>
    /// 이전 수용가 지침
    /// </summary>
    [Column("OLD_METER_VALUE")]
    public double? OldMeterValue { get; set; }

    /// <summary>
    /// 신규 수용가 지침
    /// </summary>
    [Column("NEW_METER_VALUE")]
    public double? NewMeterValue { get; set; }

    /// <summary>
    /// RM 지침
    /// </summary>
    [Column("RM_METER_VALUE")]
    public double? RmMeterValue { get; set; }

    /// <summary>
    /// RM 유닛 pk
    /// </summary>
    [Column("RM_UNIT_KEY")]
    public string RmUnitKey { get; set; }

    /// <summary>
    /// 파일 데이터 저장 그룹키
    /// </summary>
    [Column("FILE_GROUP_KEY")]
    public string? FileGroupKey { get; set; }

    /// <summary>
    /// RM 연결 전/후 교체 내역 준수를 위한 연관관계 매핑 PK (우선 수정이력에서만 사용)
    /// </summary>
    [Column("PARENT_MAINTENANCE_KEY")]
    public string? ParentMaintenanceKey { get; set; }

    #region [나중에 GUI에서 쓰기편하려고 추가한 필드(DB 테이블엔 안둠)]
    /// <summary>
    /// This field has no Column attribute, so it is never stored. It is filled for display from
    /// MngNoteIndex.
    /// </summary>
    public string? MngNoteIndexDisplayName { get; set; }
    #endregion
}
