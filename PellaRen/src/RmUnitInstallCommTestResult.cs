using LanvoRix;

namespace PellaRen;

/// <summary>
/// 원격검침 설치 통신 테스트 정보
/// </summary>
[Table("WTIRM_UNIT_INSTALL_COMM_TEST_RESULT_TB")]
public class RmUnitInstallCommTestResult : BaseDml
{
    /// <summary>
    /// 유지보수 키
    /// </summary>
    [Column("MAINTENANCE_KEY")]
    public string? MaintenanceKey { get; set; }

    /// <summary>
    /// 항목 순번
    /// </summary>
    [Column("ITEM_SEQ")]
    public int ItemSeq { get; set; } = 0;

    /// <summary>
    /// 항목 명칭
    /// </summary>
    [Column("ITEM_NM")]
    public string ItemName { get; set; } = null!;

    /// <summary>
    /// 항목 값
    /// </summary>
    [Column("ITEM_VALUE")]
    public string ItemValue { get; set; } = null!;

    /// <summary>
    /// 항목 헥사 값
    /// </summary>
    [Column("ITEM_HEX")]
    public string? ItemHex { get; set; }

    /// <summary>
    /// 항목 기타
    /// </summary>
    [Column("ITEM_ETC")]
    public string? ItemEtc { get; set; }
}
