using LanvoRix;

namespace PellaRen;

/// <summary>
/// No Table attribute of its own; it adds four status flags to the report row, each nullable, so
/// null means the flag was not read.
/// </summary>
public class HisDailyDataAddInfo : HisDailyReportData
{
        // 반송 여부 (데이터 반송 성공: 1, 실패: 2)  MET_DIGITIGAN_HIS_T.STATUS_FLAG
        [Column("METER_STTUS_7")]
        public int? MeterStatus7 { get; set; }

        // 검침불능 여부    MET_DIGITIGAN_HIS_T.STATUS_FLAG
        [Column("METER_STTUS_6")]
        public int? MeterStatus6 { get; set; }

        // 이전 데이터 복제 여부 (이전 계량 데이터가 복제된 데이터: 1, 실제 수용가로부터 검침된 데이터: 0)  MET_DIGITIGAN_HIS_T.STATUS_FLAG
        [Column("METER_STTUS_5")]
        public int? MeterStatus5 { get; set; }

        // 검침시간 조작 여부 (조작: 1, 미조작: 0)  MET_DIGITIGAN_HIS_T.STATUS_FLAG
        [Column("METER_STTUS_2")]
        public int? MeterStatus2 { get; set; }
}
