using LanvoRix;

namespace PellaRen;

/// <summary>
/// 계량기 수용가 매핑 이력
/// </summary>
[Table("WTIRECORD_METER_SUYONGGA_MAP_TB")]
public class RecordMeterSuyonggaMap : HisMeterSuyonggaMap
{
    /// <summary>
    /// 기록 계량기 수용가 매핑 키
    /// </summary>
    [Column("RECORD_METER_SUYONGGA_MAP_ID")]
    public long RecordMeterSuyMapId { get; set; }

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
