using LanvoRix;

namespace PellaRen;

/// <summary>
/// Counters grouped by ISP type and communication type, read from the shared report table; both
/// keys are enums stored in their columns.
/// </summary>
[Table("WTV01DD_REPORT_DATA_YYYY")]
//DB 시스템 ISP·통신방식별 검침 결과 이력
public class HisDailyCommStatusPerIspCommType : BaseModel
{
    //(ISP_TYPE)
    [Column("ISP_TYPE")]
    public LanvoRix.IspType IspType { get; set; }

    //(COMM_TYPE)
    [Column("COMM_TYPE")]
    public LanvoRix.CommType CommType { get; set; }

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
