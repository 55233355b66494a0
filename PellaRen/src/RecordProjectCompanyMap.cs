using LanvoRix;

namespace PellaRen;

/// <summary>
/// 기록 프로젝트 회사 매핑 정보
/// </summary>
[Table("WTIRECORD_PROJECT_COMPANY_MAP_TB")]
public class RecordProjectCompanyMap : HisProjectCompanyMap
{
    /// <summary>
    /// 기록 프로젝트 회사 매핑 ID
    /// </summary>
    [Column("RECORD_PROJECT_COMPANY_MAP_ID")]
    public long RecordProjectCompanyMapId { get; set; }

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
