/*
 * Maps a per-day count of meter jobs for one project map ID and one job management type.
 */
using LanvoRix;

namespace PellaRen;

/// <summary>
/// Shares its table with the other meter-job history records, each reading different columns.
/// </summary>
[Table("WTIHIS_METER_SUYONGGA_MAP_TB")]
public class HisDailyMeterJobMngTypeData : BaseHis
{
    // 기준 일(YYYYMMDD)
    [Column("BASE_DAY")]
    public string BaseDay { get; set; }

    // 프로젝트 수용가 MAP ID
    [Column("PROJECT_COMPANY_MAP_ID")]
    public int ProjectCompanyMapId { get; set; }

    // 작업 타입(METER_MNG_TYPE)
    [Column("MNG_TYPE")]
    public LanvoRix.MeterJobMngType MeterJobMngType { get; set; }

    // 수량
    [Column("CNT")]
    public int Cnt { get; set; }

    // 비고
    [Column("NOTE")]
    public string Note { get; set; }
}
