/*
 * Maps per-customer meter value notice settings keyed by SUY_PK_MAIN, with notice hours, a holiday
 * flag, a phone, a send window and a use flag. It also holds an unmapped phone list and the
 * related customer and city code info.
 */
using System.Collections.Generic;
using LanvoRix;

namespace PellaRen
{
    [Table("WTILIST_NOTICE_METER_VLU_TB")]
    public class ListNoticeMeterValue : BaseDml
    {
        [Column("SUY_PK_MAIN")]
        public string SuyPkMain { get; set; }

        [Column("NOTICE_HOUR_1")]
        public int? NoticeHour1 { get; set; }

        [Column("NOTICE_HOUR_2")]
        public int? NoticeHour2 { get; set; }

        [Column("HOLIDAY_NOTICE_YN")]
        public bool HolidayNoticeYn { get; set; }

        [Column("TEL_NO")]
        public string TelNo { get; set; }

        [Column("FAIL_NOTE")]
        public string FailNote { get; set; }

        /// <summary>
        /// Both send window bounds are held as strings rather than dates.
        /// </summary>
        [Column("SEND_START_DT")]
        public string SendStartDt { get; set; }

        [Column("SEND_END_DT")]
        public string SendEndDt { get; set; }

        [Column("SUY_NM")]
        public string SuyNm { get; set; }

        [Column("RECEIVER")]
        public string Receiver { get; set; }

        [Column("USE_YN")]
        public bool? IsUseYN { get; set; }



        /// <summary>
        /// These three members have no Column attribute.
        /// </summary>
        public IEnumerable<string> TelNoList { get; set; }

        public SuyonggaInfo SuyonggaInfo { get; set; }
        
        public CommonCodeInfo CityCodeInfo { get; set; }


    }
}
