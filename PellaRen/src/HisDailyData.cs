using LanvoRix;

namespace PellaRen;

/// <summary>
/// Processing log per day and data kind: insert and update counts with start and end times kept as
/// strings.
/// </summary>
[Table("WTV01DD_HIS_DATA")]
public class HisDailyData : BaseModel
{
    // 기준 월(YYYYMM)
    [Column("BASE_MONTH")]
    public string BaseMonth { get; set; }

    // 기준 일(YYYYMMDD)
    [Column("BASE_DAY")]
    public string BaseDay { get; set; }

    // 데이터 종류
    [Column("DATA_KIND")]
    public string DataKind { get; set; }

    // Insert 수량
    [Column("INSERT_COUNT")]
    public int InsertCount { get; set; }

    // Update 수량
    [Column("UPDATE_COUNT")]
    public int UpdateCount { get; set; }

    // 비고
    [Column("NOTE")]
    public string Note { get; set; }

    // 시작일시
    [Column("START_DT")]
    public string StartDt { get; set; }

    // 종료 일시
    [Column("END_DT")]
    public string EndDt { get; set; }
}
