/*
 * Maps a user's alarm receiving settings, which are an hour window and two flags keyed by
 * USR_SEQ_ID. A second type maps rows that pair a user with an alarm item type.
 */
using LanvoRix;

namespace PellaRen
{
    [Table("WTIUSR_ALARM_RCV_INFO_TB")]
    public class UserAlarmRcvInfo : BaseDml
    {
        [Column("USR_SEQ_ID")]
        public int UserSeqId { get; set; }
        [Column("RCV_START_HOUR")]
        public int RcvStartHour { get; set; }
        [Column("RCV_END_HOUR")]
        public int RcvEndHour { get; set; }
        [Column("HOLIDAY_YN")]
        public bool IsHoliday { get; set; }
        [Column("BULK_RCV_YN")]
        public bool IsBulkRcv { get; set; }
    }
    /// <summary>
    /// Unlike UserAlarmRcvInfo, this holds no settings, only the user id and the item type.
    /// </summary>
    [Table("WTIUSR_ALARM_RCV_ITEM_TB")]
    public class UserAlarmRcvItem : BaseDml
    {
        [Column("USR_SEQ_ID")]
        public int UserSeqId { get; set; }
        [Column("ALARM_RCV_ITEM_TYPE")]
        public AlarmRcvItemType AlarmRcvItemType { get; set; }
    }
}
