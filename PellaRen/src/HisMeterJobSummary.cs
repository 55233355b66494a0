/*
 * Job summary row on the meter map history table, holding complete, impossible and total head
 * counts.
 */
using LanvoRix;

namespace PellaRen
{
    [Table("WTIHIS_METER_SUYONGGA_MAP_TB")]
    public class HisMeterJobSummary : BaseHis
    {
        [Column("COMPLETE_CNT")]
        public int CompleteCnt { get; set; }
        /// <summary>
        /// The property name ImPossibleCnt differs from its column IN_POSSIBLE_CNT, so search by
        /// both when changing it.
        /// </summary>
        [Column("IN_POSSIBLE_CNT")]
        public int ImPossibleCnt { get; set; }

        [Column("TOTAL_HEAD_CNT")]
        public int TotalHeadCnt { get; set; }
    }
}
