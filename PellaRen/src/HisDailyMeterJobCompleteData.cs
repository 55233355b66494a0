using LanvoRix;

namespace PellaRen;

/// <summary>
/// Completed closure, replacement and new-install totals per project map id and day; it shares its
/// table with the other meter job types.
/// </summary>
[Table("WTIHIS_METER_SUYONGGA_MAP_TB")]
public class HisDailyMeterJobCompleteData : BaseHis
{
    // 기준 일(YYYYMMDD)
    [Column("BASE_DAY")]
    public string BaseDay { get; set; }

    // 프로젝트 수용가 MAP ID
    [Column("PROJECT_COMPANY_MAP_ID")]
    public int ProjectCompanyMapId { get; set; }

    // 완료 폐전 전체 대수
    [Column("CLOSURE_CNT")]
    public int ClosureCnt { get; set; }

    // 완료 교체 전체 대수
    [Column("REPLACE_CNT")]
    public int ReplaceCnt { get; set; }

    // 완료 신설 전체 대수
    [Column("NEW_CNT")]
    public int NewCnt { get; set; }

    // 비고
    [Column("NOTE")]
    public string Note { get; set; }
}
