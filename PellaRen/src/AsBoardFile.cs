/*
 * Adds to AbsFile the AS_REQ_REPLY_KEY column, null until assigned despite its non-nullable type.
 */
using LanvoRix;

namespace PellaRen
{
    [Table("WTIAS_BOARD_FILE_TB")]
    public class AsBoardFile : AbsFile
    {
        [Column("AS_REQ_REPLY_KEY")]
        public string AsReqReplyBoardKey { get; set; } = null!;
    }
}
