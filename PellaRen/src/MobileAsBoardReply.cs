/*
 * Holds an A/S board reply on top of BaseDml. Each scalar property is tagged with a column name,
 * while the attachment list has no tag and starts empty rather than null.
 */
using LanvoRix;
using System.Collections.Generic;
using System.Linq;

namespace PellaRen;

/// <summary>
/// A/S 게시판 응답
/// </summary>
public class MobileAsBoardReply : BaseDml
{
    [Column("AS_BOARD_KEY")]
    public string AsBoardKey { get; set; }

    [Column("AS_STTUS")]
    public AsStatus AsStatus { get; set; }

    [Column("REPLY_REASON_CODE")]
    public string ReplyReasonCode { get; set; }

    [Column("REPLY_PROCESS_CODE")]
    public string ReplyProcessCode { get; set; }

    [Column("REPLY_CONTENT")]
    public string ReplyContent { get; set; }

    [Column("REPLY_USR_SEQ_ID")]
    public int ReplyUserSeqId { get; set; }

    /// <summary>
    /// The reply time is a string, not a DateTime, so the caller decides its format.
    /// </summary>
    [Column("REPLY_DT")]
    public string ReplyDt { get; set; }

    /// <summary>
    /// 응답 첨부 파일 리스트
    /// </summary>
    public IEnumerable<AsBoardFile> ReplyAsBoardFileList { get; set; } = Enumerable.Empty<AsBoardFile>();
}
