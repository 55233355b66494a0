using LanvoRix;

namespace PellaRen;

/// <summary>
/// 기록 이상 수용가 정보
/// </summary>
[Table("WTIRECORD_ABNOMAL_SUYONGGA_TB")]
public class RecordAbnormalSuyongga : AbnormalSuyongga
{
    /// <summary>
    /// 기록 비정상 수용가 ID
    /// </summary>
    [Column("RECORD_ABNOMAL_SUY_ID")]
    public long RecordAbnormalSuyId { get; set; }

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
