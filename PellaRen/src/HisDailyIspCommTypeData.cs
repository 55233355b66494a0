using LanvoRix;

namespace PellaRen;

//DB 시스템 ISP·통신방식별 수량 이력
[Table("WTV01DD_ISP_COMM_TYPE_DATA_YYYY")]
public class HisDailyIspCommTypeData : BaseHis
{

    // 기준 일(YYYYMMDD)
    [Column("BASE_DAY")]
    public string BaseDay { get; set; }

    // 프로젝트 수용가 MAP ID
    [Column("PROJECT_COMPANY_MAP_ID")]
    public int ProjectCompanyMapId { get; set; }

    // ISP 타입(ISP_TYPE)
    [Column("ISP_TYPE")]
    public LanvoRix.IspType IspType { get; set; }

    // 통신 타입(COMM_TYPE)
    [Column("COMM_TYPE")]
    public LanvoRix.CommType CommType { get; set; }

    // 프로토콜 타입(PROTOCOL_TYPE)
    [Column("PROTOCOL_TYPE")]
    public LanvoRix.ProtocolType ProtocolType { get; set; }

    // 구축상태(BUILD_STTUS)
    [Column("BUILD_STTUS")]
    public LanvoRix.BuildStatus BuildStatus { get; set; }

    // 수량
    [Column("CNT")]
    public int Cnt { get; set; }

    // 비고
    [Column("NOTE")]
    public string Note { get; set; }
}
