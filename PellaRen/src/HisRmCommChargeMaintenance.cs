using LanvoRix;

namespace PellaRen;

/// <summary>
/// 공사인원 담당자 업무/수용가/교체내역 매핑 테이블
/// 해당 테이블 내 교체 내역 건은 하나의 작업단위로, MnF_RM_GC_JOB_TB관련 프로시저를 통해 앱으로 확정적으로 넘어갈 수 있습니다. 
/// </summary>
[Table("WTIHIS_RM_COMM_CHARGE_MAINTENANCE_TB")]
public class HisRmCommChargeMaintenance : BaseDml
{
    /// <summary>
    /// DB PK (Primary Key)
    /// </summary>
    [Column("CHARGE_MAINTERNANCE_ID")] // PK는 보통 ID가 관례적이나 명시한 컬럼명 준수
    public int ChargeMaintenanceId { get; set; }

    /// <summary>
    /// 공사인원 수용가 매핑 고유 키
    /// </summary>
    [Column("CHARGE_MAINTERNANCE_KEY")]
    public string ChargeMaintenanceKey { get; set; }

    /// <summary>
    /// 공사인원 담당 배정 ID (Foreign Key -> WTIHIS_RM_COMM_CHARGE_TB)
    /// </summary>
    [Column("COMM_CHARGE_ID")]
    public int CommChargeId { get; set; }

    /// <summary>
    /// 교체 내역 고유 키 (Foreign Key -> WTIHIS_RM_MAINTENANCE_TB)
    /// </summary>
    [Column("MAINTENANCE_KEY")]
    public string MaintenanceKey { get; set; }

    /// <summary>
    /// 담당 구분 (본인, 보조, 참관 등)
    /// </summary>
    [Column("CHARGE_MNG_TYPE")]
    public ChargeMngType ChargeMngType { get; set; }

    /// <summary>
    /// 담당 구분 추가 사유/비고
    /// </summary>
    [Column("CHARGE_MNG_NOTE")]
    public string? ChargeMngNote { get; set; }

    /// <summary>
    /// 일반 비고
    /// </summary>
    [Column("NOTE")]
    public string? Note { get; set; }
}
