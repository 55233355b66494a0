/*
 * Maps per-company A/S status notice settings: up to two notice hours, a holiday flag, recipient
 * name and phone, and a use flag. It also holds unmapped lists and company info loaded with the
 * row.
 */
using LanvoRix;
using System.Collections.Generic;

namespace PellaRen
{
    [Table("WTILIST_AS_STATUS_TB")]
    public class ListNoticeAsStatus : BaseDml
    {
        [Column("COMPANY_ID")]
        public int CompanyId { get; set; }

        [Column("NOTICE_HOUR_1")]
        public int? NoticeHour1 { get; set; }

        [Column("NOTICE_HOUR_2")]
        public int? NoticeHour2 { get; set; }

        [Column("HOLIDAY_NOTICE_YN")]
        public bool HolidayNoticeYn { get; set; }

        [Column("USER_NM")]
        public string UserName { get; set; }

        [Column("TEL_NO")]
        public string TelNo { get; set; }

        [Column("FAIL_NOTE")]
        public string FailNote { get; set; }

        [Column("RECEIVER")]
        public string Receiver { get; set; }

        /// <summary>
        /// Nullable, so a row may have no use setting at all as well as true or false.
        /// </summary>
        [Column("USE_YN")]
        public bool? IsUseYN { get; set; }


        public IEnumerable<string> TelNoList { get; set; }

        public IEnumerable<string> UserNmList { get; set; }

        public CompanyInfo CompanyInfo { get; set; }


    }
}
