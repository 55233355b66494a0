/*
 * Hourly report row per room key and mapping key. It holds raw and corrected cumulative meter
 * values and usage, receive and revision status, receive and meter time strings, and three data
 * counts. CreateDefault builds a row for one hour with every reading and time left null.
 */
using LanvoRix;
using System;

namespace PellaRen
{
    [Table("WTV01HH_REPORT_DATA_YYYYMM")]
    public class HisHourlyReportData : BaseHis
    {
        [Column("BASE_DAY")]
        public string BaseDay { get; set; } = null!;
        // 기준시간(00~23)
        [Column("BASE_HOUR")]
        public string BaseHour { get; set; } = null!;
        // 수용가구방고유번호
        [Column("SUY_PK_RM")]
   public string SuyPkRm { get; set; } = null!;
        // 맵핑을 구분하는 고유키
        [Column("COMM_KEY")]
        public string CommKey { get; set; } = null!;
        // 원시 누적 미터 값
        [Column("ORG_METER_VALUE")]
        public double? OrgMeterValue { get; set; }

        // 원시 사용량
        [Column("ORG_USAGED_VALUE")]
        public double? OrgUsagedValue { get; set; }
        
        // 누적 미터 값
        [Column("METER_VALUE")]
        public double? MeterValue { get; set; }

        // 사용량
        [Column("USAGED_VALUE")]
        public double? UsagedValue { get; set; }

        // 비정상구분코드: 정상-0, 이상-1, 없음-9, 1-원시누적미터값역진
        [Column("RCV_STTUS")]
        public DataReceiveStatus ReceiveStatus { get; set; }

        // 수신상태 상세
        [Column("RCV_STTUS_DETAIL")]
        public DataReceiveStatusDetail ReceiveStatusDetail { get; set; }

        // 수신일시
        [Column("RCV_DT")]
        public string? RcvDt { get; set; }

        // 지침일시
        [Column("METER_DT")]
        public string? MeterDt { get; set; }
        // 전체데이터건수
        [Column("TOTAL_DATA_COUNT")]
        public int TotalDataCount { get; set; }

        // 유효데이터건수
        [Column("DATA_COUNT")]
        public int DataCount { get; set; }

        // 비정상건수
        [Column("INVALID_DATA_COUNT")]
        public int InvalidDataCount { get; set; }

        // 원시 미터 보정 상태
        [Column("REVISION_STTUS")]
        public DataRevisionStatus RevisionStatus { get; set; }

        /// <summary>
        /// Builds the empty row for one hour. BaseDay is baseDateTime as yyyyMMdd, and BaseHour is
        /// its hour padded to two digits: 7 o'clock gives "07" and 23 gives "23". Minutes and
        /// seconds are dropped, so 07:59 and 07:00 map to the same row. dbUser and dbDate fill both
        /// the save and the update audit pairs.
        /// </summary>
        public static HisHourlyReportData CreateDefault(DateTime baseDateTime, string suyPkRm, string commKey, string dbUser, string dbDate)
        {
            // All four meter and usage values and both times are null. Status is 결측치 with detail
            // 불명 and revision 무보정. The counts record one record in total, zero valid and zero
            // invalid, because TotalDataCount is 1 while DataCount and InvalidDataCount are 0.
            return new ()
            {
                BaseDay = baseDateTime.ToString("yyyyMMdd"),
                BaseHour = baseDateTime.Hour.ToString("D2"),
                SuyPkRm = suyPkRm,
                CommKey = commKey,

                OrgMeterValue = null,
                OrgUsagedValue = null,
                MeterValue = null,
                UsagedValue = null,
                ReceiveStatus = DataReceiveStatus.결측치,
                ReceiveStatusDetail = DataReceiveStatusDetail.불명,
                RcvDt = null,
                MeterDt = null,
                TotalDataCount = 1,
                DataCount = 0,
                InvalidDataCount = 0,
                RevisionStatus = DataRevisionStatus.무보정,
                DataSaveDt = dbDate,
                DataSaveUser = dbUser,
                LastUpdateDt = dbDate,
                LastUpdateUser = dbUser
            };
        }
    }
}
