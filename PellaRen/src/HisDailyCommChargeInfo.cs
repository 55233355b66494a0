/*
 * Maps one row of a daily communication charge table: base month and day, ISP type, communication
 * type and the charge.
 */
using LanvoRix;

namespace PellaRen;

/// <summary>
/// CommCharge is an int, so a charge holds no fractional part.
/// </summary>
[Table("WTICOMM_CHARGE_TB")]
public class HisDailyCommChargeInfo : BaseModel
{
    // 기준 월(YYYYMM)
    [Column("BASE_MONTH")]
    public string BaseMonth { get; set; }

    // 기준 일(YYYYMMDD)
    [Column("BASE_DAY")]
    public string BaseDay { get; set; }

    // ISP 타입(ISP_TYPE)
    [Column("ISP_TYPE")]
    public LanvoRix.IspType IspType { get; set; }

    // 통신 방식
    [Column("COMM_TYPE")]
    public LanvoRix.CommType CommType { get; set; }

    // 통신 요금
    [Column("COMM_CHARGE")]
    public int CommCharge { get; set; }
}
