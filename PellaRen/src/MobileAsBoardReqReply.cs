using LanvoRix;

namespace PellaRen;

/// <summary>
/// AS 게시판 요청
/// </summary>
/// <seealso cref="PellaRen.MobileAsBoardReply" />
public class MobileAsBoardReqReply : MobileAsBoardReply
{
    /// <summary>
    /// 수용가 메인 키
    /// </summary>
    [Column("SUY_PK_MAIN")]
    public string? SuyPkMain { get; set; }

    /// <summary>
    /// (대분류) 작업 코드
    /// </summary>
    [Column("AS_TYPE_CODE")]
    public string AsTypeCode { get; set; }

    /// <summary>
    /// 요청 내용
    /// </summary>
    [Column("REQ_CONTENT")]
    public string ReqContent { get; set; }

    /// <summary>
    /// 요청자 ID
    /// </summary>
    [Column("REQ_USR_SEQ_ID")]
    public int ReqUserSeqId { get; set; }

    /// <summary>
    /// 요청 일시
    /// </summary>
    [Column("REQ_DT")]
    public string ReqDt { get; set; }
}
