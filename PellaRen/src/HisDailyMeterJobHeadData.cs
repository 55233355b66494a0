using LanvoRix;

namespace PellaRen;

/// <summary>
/// Total job count per project map id and day, from the shared meter map table.
/// </summary>
[Table("WTIHIS_METER_SUYONGGA_MAP_TB")]
public class HisDailyMeterJobHeadData : BaseHis
{

    // 기준 일(YYYYMMDD)
    [Column("BASE_DAY")]
    public string BaseDay { get; set; }

    // 프로젝트 수용가 MAP ID
    [Column("PROJECT_COMPANY_MAP_ID")]
    public int ProjectCompanyMapId { get; set; }

    // 총 작업 대수
    [Column("HEAD_CNT")]
    public int HeadCnt { get; set; }

    // 비고
    [Column("NOTE")]
    public string Note { get; set; }
}
