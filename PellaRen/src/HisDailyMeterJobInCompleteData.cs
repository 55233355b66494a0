using LanvoRix;

namespace PellaRen;

/// <summary>
/// Outstanding job counts per project map id and day; these columns are the same ones the completed
/// type reads.
/// </summary>
[Table("WTIHIS_METER_SUYONGGA_MAP_TB")]
public class HisDailyMeterJobInCompleteData : BaseHis
{

    // 기준 일(YYYYMMDD)
    [Column("BASE_DAY")]
    public string BaseDay { get; set; }

    // 프로젝트 수용가 MAP ID
    [Column("PROJECT_COMPANY_MAP_ID")]
    public int ProjectCompanyMapId { get; set; }

    // 미완료 폐전 대수
    [Column("CLOSURE_CNT")]
    public int InCompleteClosureCnt { get; set; }

    // 미완료 교체 대수
    [Column("REPLACE_CNT")]
    public int InCompleteReplaceCnt { get; set; }

    // 미완료 신설 대수
    [Column("NEW_CNT")]
    public int InCompleteNewCnt { get; set; }

    /// <summary>
    /// Not mapped; it is computed on each read. For example 2 closures + 3 replacements + 1 new
    /// gives 6.
    /// </summary>
    public int InCompleteCnt { get { return this.InCompleteClosureCnt + this.InCompleteReplaceCnt + this.InCompleteNewCnt; } }
    // 비고
    [Column("NOTE")]
    public string Note { get; set; }
}
