/*
 * Request-and-reply record for table WTIAS_BOARD_TB. It holds a request, an approval and a reply,
 * each with its own user id and time, plus type and status codes and a company id. The properties
 * after AsTypeCode have no column name. They hold the related code, company and user details, and
 * the file info and file lists for both the request and the reply.
 */
using LanvoRix;

namespace PellaRen;

[Table("WTIAS_BOARD_TB")]
public class AsBoard: BaseDml
{
    [Column("AS_BOARD_ID")]
    public int  AsBoardId { get; set; }
    
    [Column("AS_BOARD_KEY")]
    public string  AsBoardKey { get; set; }

    [Column("SUY_PK_MAIN")]
    public string SuyPkMain { get; set; }

    [Column("AS_TYPE")]
    public AsType  AsType { get; set; }

    [Column("AS_STTUS")]
    public AsStatus  AsStatus { get; set; }

    [Column("COMPANY_ID")]
    public int  CompanyId { get; set; }

    [Column("RECENT_MAINTENANCE_KEY")]
    public string RecentMaintenanceKey { get; set; }

    [Column("REQ_KEY")]
    public string ReqKey { get; set; }

    [Column("REQ_CONTENT")]
    public string ReqContent { get; set; }

    [Column("REQ_USR_SEQ_ID")]
    public int ReqUserSeqId { get; set; }

    [Column("REQ_DT")]
    public string ReqDt { get; set; }

    [Column("APPROVAL_USR_SEQ_ID")]
    public int ApprovalUserSeqId  { get; set; }

    /// <summary>
    /// ApprovalDt and ReplyDt are nullable, while ApprovalUserSeqId and ReplyUserSeqId are plain
    /// ints that stay zero until they are set.
    /// </summary>
    [Column("APPROVAL_DT")]
    public string? ApprovalDt { get; set; }

    [Column("REPLY_KEY")]
    public string? ReplyKey { get; set; }

    [Column("REPLY_REASON_CODE")]
    public string? ReplyReasonCode { get; set; }

    [Column("REPLY_PROCESS_CODE")]
    public string ReplyProcessCode { get; set; }

    [Column("REPLY_CONTENT")]
    public string ReplyContent { get; set; }

    [Column("REPLY_USR_SEQ_ID")]
    public int ReplyUserSeqId { get; set; }

    [Column("REPLY_DT")]
    public string? ReplyDt { get; set; }
    
    [Column("AS_TYPE_CODE")]
    public string AsTypeCode { get; set; }
    
    public CommonCodeInfo AsTypeCodeInfo { get; set; }
    
    public CompanyInfo CompanyInfo { get; set; }
    
    public UserBasicData? ReqUserInfo { get; set; }
    
    public UserBasicData? ApprovalUserInfo { get; set; }
    
    public UserBasicData? ReplyUserInfo { get; set; }

    public AsBoardFileInfo? ReqAsBoardFileInfo { get; set; }
    
    public AsBoardFileInfo? ReplyAsBoardFileInfo { get; set; }

    /// <summary>
    /// Both file lists default to empty sequences, so a record with no files can be enumerated
    /// without a null check.
    /// </summary>
    public IEnumerable<AsBoardFile> ReqAsBoardFileList { get; set; }  = Enumerable.Empty<AsBoardFile>();
    
    public IEnumerable<AsBoardFile> ReplyAsBoardFileList { get; set; }  = Enumerable.Empty<AsBoardFile>();
    
    public string? ReplyReasonInfo { get; set; }
    
    public string ReplyProcsyviZa { get; set; }
}
