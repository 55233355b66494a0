using LanvoRix;

namespace PellaRen;

//정기 통신 결과 이력
[Table("WTV01DD_COMM_STTUS_DATA_YYYY")]
public class HisDailyCommStatusAlarm : BaseHis
{
     //기준 일
     [Column("BASE_DAY")]
     public string BaseDay { get; set; }

     //수용가 번호
     [Column("SUY_PK_RM")]
     public string SuyPkRm { get; set; }

     //통신 상태 타입(COMM_STTUS_TYPE)
     [Column("COMM_STTUS_TYPE")]
     public LanvoRix.CommStatusType CommStatusType { get; set; }

     //통신 상태 내용(COMM_STTUS_MSG)
     [Column("COMM_STTUS_MSG")]
     public string CommStatusMsg { get; set; }

     //연속 발생 회수
     [Column("CONTINUE_CNT")]
     public int ContinueCnt { get; set; }

     //최근 수신일시
     [Column("LAST_RECEIVE_DT")]
     public string LastReceiveDate { get; set; }

     //최근 검침일시
     [Column("LAST_METER_DT")]
     public string LastMeterDate { get; set; }

     //검침량
     [Column("LAST_METER_VALUE")]
     public double? LastMeterValue { get; set; }

     //1차 발생 일시
     [Column("START_DAY")]
     public string StartDay { get; set; }

     //항목값 1
     [Column("ITEM_VALUE1")]
     public double? ItemValue1 { get; set; }

     //항목값 2
     [Column("ITEM_VALUE2")]
     public double? ItemValue2 { get; set; }

     //항목값 3
     [Column("ITEM_VALUE3")]
     public double? ItemValue3 { get; set; }
}
