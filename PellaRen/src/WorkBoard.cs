/*
 * Maps a work board entry whose row holds the item type, status and organisation ids. It also
 * holds the request and reply sides, each with its own key, content, user id and timestamp.
 * Related company, division, user and file objects sit alongside the columns without Column
 * attributes. WorkBoardExtension adds display text and target info over the same table.
 * WorkBoardFile and WorkBoardFileInfo map two file tables that both carry a WORK_REQ_REPLY_KEY
 * column.
 */
using EldaVio;

using LanvoRix;

namespace PellaRen
{
    [Table("WTIWORK_BOARD_TB")]
    public class WorkBoard : BaseDml
    {
        [Column("WORK_BOARD_ID")]
        public int WorkBoardId { get; set; }
        [Column("WORK_BOARD_KEY")]
        public string WorkBoardKey { get; set; }
        [Column("SUY_PK_MAIN")]
        public string SuyPkMain { get; set; }
        [Column("WORK_ITEM_TYPE")]
        public WorkItemType WorkItemType { get; set; }
        [Column("WORK_STTUS")]
        public WorkStatus WorkStatus { get; set; }
        [Column("COMPANY_ID")]
        public int CompanyId { get; set; }
        [Column("DIVISION_ID")]
        public int DivisionId { get; set; }
        [Column("ORG1")]
        public string Org1 { get; set; }
        [Column("ORG2")]
        public string Org2 { get; set; }
        [Column("USR_SEQ_ID")]
        public int UserSeqId { get; set; }
        [Column("REQ_KEY")]
        public string ReqKey { get; set; }
        [Column("REQ_CONTENT")]
        public string ReqContent { get; set; }
        [Column("REQ_USR_SEQ_ID")]
        public int ReqUserSeqId { get; set; }
        /// <summary>
        /// 의뢰 등록 일시(Update불가, 최초 등록 일시)
        /// </summary>
        [Column("REQ_DT")]
        public string ReqDt { get; set; }
        [Column("REPLY_KEY")]
        public string ReplyKey { get; set; }
        [Column("REPLY_CONTENT")]
        public string ReplyContent { get; set; }
        [Column("REPLY_USR_SEQ_ID")]
        public int ReplyUserSeqId { get; set; }
        /// <summary>
        /// 의뢰 회신 일시(Update불가, 최초 등록 일시)
        /// </summary>
        [Column("REPLY_DT")]
        public string ReplyDt { get; set; }

        /// <summary>
        /// These members carry no Column attribute and hold related company, division, user and
        /// file details next to the row's ids.
        /// </summary>
        public CompanyInfo CompanyInfo { get; set; }
        public DivisionInfo DivisionInfo { get; set; }
        public UserBasicData ReqUserInfo { get; set; }
        public UserBasicData ReplyUserInfo { get; set; }
        public WorkBoardFileInfo ReqWorkBoardFileInfo { get; set; }
        public WorkBoardFileInfo ReplyWorkBoardFileInfo { get; set; }
        /// <summary>
        /// Both file lists start as empty sequences, so they can be enumerated without a null
        /// check.
        /// </summary>
        public IEnumerable<WorkBoardFile> ReqWorkBoardFileList { get; set; } = Enumerable.Empty<WorkBoardFile>();
        public IEnumerable<WorkBoardFile> ReplyWorkBoardFileList { get; set; } = Enumerable.Empty<WorkBoardFile>();
    }
    /// <summary>
    /// Shares WorkBoard's table. ReqContentDisplay and ReplyContentDisplay are separate strings
    /// kept next to the inherited ReqContent and ReplyContent.
    /// </summary>
    [Table("WTIWORK_BOARD_TB")]
    public class WorkBoardExtension : WorkBoard
    {
        public TargetInfo TargetInfo { get; set; }
        public string ReqContentDisplay { get; set; }
        public string ReplyContentDisplay { get; set; }
    }

    /// <summary>
    /// Inherits its file columns from AbsFile and adds only the request/reply key column.
    /// </summary>
    [Table("WTIWORK_BOARD_FILE_TB")]
    public class WorkBoardFile : AbsFile
    {
        [Column("WORK_REQ_REPLY_KEY")]
        public string WorkReqReplyBoardKey { get; set; }
    }
    /// <summary>
    /// Inherits from AbsFileInfo and adds the same WORK_REQ_REPLY_KEY column as WorkBoardFile.
    /// </summary>
    [Table("WTIWORK_BOARD_FILE_INFO_TB")]
    public class WorkBoardFileInfo : AbsFileInfo
    {
        [Column("WORK_REQ_REPLY_KEY")]
        public string WorkReqReplyBoardKey { get; set; }
    }
}
