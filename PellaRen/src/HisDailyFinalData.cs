using LanvoRix;

namespace PellaRen;

/// <summary>
/// Final reading per customer and day. The receive and meter dates are kept separately, each with a
/// day-difference from the base day; MeterValue may be null.
/// </summary>
[Table("WTV01DD_FINAL_DATA_YYYY")]
public class HisDailyFinalData : BaseHis
{
     // 월(YYYYMM)
     [Column("BASE_MONTH")]
     public string BaseMonth { get; set; }

     // 기준 일(YYYYMMDD)
     [Column("BASE_DAY")]
     public string BaseDay { get; set; }

     // 수용가 번호
     [Column("SUY_PK_RM")]
     public string SuyPkRm { get; set; }

     // 안드로이드 key
     [Column("COMM_KEY")]
     public string CommKey { get; set; }

     // 검침량 수신 월(YYYYMM)
     [Column("RCV_MONTH")]
     public string RcvMonth { get; set; }

     // 검시량 수신 일(YYYYMMDD)
     [Column("RCV_DAY")]
     public string RcvDay { get; set; }

     // 검침량 수신 일시
     [Column("RCV_DT")]
     public string RcvDt { get; set; }

     // 검침량 수신 기준일 구간
     [Column("RCV_DAY_DIFF")]
     public int RcvDayDiff { get; set; }

     // 검침 월(YYYYMM)
     [Column("METER_MONTH")]
     public string MeterMonth { get; set; }

     // 검침 일(YYYYMMDD)
     [Column("METER_DAY")]
     public string MeterDay { get; set; }

     // 검침 일시
     [Column("METER_DT")]
     public string MeterDt { get; set; }

     // 검침치
     [Column("METER_VALUE")]
     public double? MeterValue { get; set; }

     // 검침 기준일 구간
     [Column("METER_DAY_DIFF")]
     public int MeterDayDiff { get; set; }
}
