using LanvoRix;

namespace PellaRen;

/// <summary>
/// Counters grouped by project id only, read from the shared report table.
/// </summary>
[Table("WTV01DD_REPORT_DATA_YYYY")]
//DB 시스템 프로젝트별 검침 결과 이력
public class HisDailyCommStatusPerProject : BaseModel
{
    //프로젝트 ID
    [Column("PROJECT_ID")]
    public int ProjectId { get; set; }

    //전체 장비수
    [Column("TOTAL_DATA_COUNT")]
    public int TotalDataCount { get; set; }

    //현재 체크 장비 수
    [Column("DATA_COUNT")]
    public int DataCount { get; set; }

    //무효 장비 수
    [Column("INVALID_DATA_COUNT")]
    public int InvalidDataCount { get; set; }

    //전체 검침 수용가 수
    [Column("TOTAL_COMM_COUNT")]
    public int TotalCommCount { get; set; }

    //검침 성공한 수용가
    [Column("COMM_COUNT")]
    public int CommCount { get; set; }
}
