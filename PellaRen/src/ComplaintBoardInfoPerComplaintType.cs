using LanvoRix;

namespace PellaRen
{
    /// <summary>
    /// Read-only aggregate row over the complaint table. COUNT and MAX_DT come from a grouped
    /// query, not from stored columns.
    /// </summary>
    [Table("WTICOMPLAINT_BOARD_TB")]
    public class ComplaintBoardInfoPerComplaintType
    {
        // 민원 실보안건(1:단순문의, 2:시공/자재문의, 3:보안문의)
        [Column("COMPLAINT_ITEM_TYPE")]
        public ComplaintType ComplaintType { get; set; }

        // 유실 수량
        [Column("COUNT")]
        public int Cnt { get; set; }

        // 마지막 유실 일시
        [Column("MAX_DT")]
        public string MaxDt { get; set; }

    }
}
