using LanvoRix;

namespace PellaRen;

/// <summary>
/// 기록 프로젝트 수용가 매핑 정보
/// </summary>
[Table("WTIRECORD_PROJECT_SUYONGGA_MAP_TB")]
public class RecordProjectSuyonggaMap : HisProjectSuyonggaMap
{
    /// <summary>
    /// 기록 프로젝트 수용가 매핑 ID
    /// </summary>
    [Column("RECORD_PROJECT_SUYONGGA_MAP_ID")]
    public long RecordProjectSuyonggaMapId { get; set; }

    /// <summary>
    /// 기록 키
    /// </summary>
    [Column("RECORD_KEY")]
    public string RecordKey { get; set; } = null!;

    /// <summary>
    /// 기록 등록일시
    /// </summary>
    [Column("RECORD_REGISTER_DT")]
    public string? RecordRegisterDate { get; set; }

    /// <summary>
    /// 기록 등록 사용자
    /// </summary>
    [Column("RECORD_REGISTER_USER")]
    public string? RecordRegisterUser { get; set; }
}
