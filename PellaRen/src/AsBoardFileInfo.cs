/*
 * Adds to AbsFileInfo the same AS_REQ_REPLY_KEY column that AsBoardFile carries.
 */
using LanvoRix;

namespace PellaRen
{
    [Table("WTIAS_BOARD_FILE_INFO_TB")]
    public class AsBoardFileInfo : AbsFileInfo
    {
        [Column("AS_REQ_REPLY_KEY")]
        public string AsReqReplyBoardKey { get; set; } = null!;
    }
}
