using LanvoRix;
using System.Collections.Generic;
using System.Linq;

namespace PellaRen;

/// <summary>
/// A/S 게시판 요청
/// </summary>
public class MobileAsBoardReq : BaseDml
{
    /// <summary>
    /// AS 게시판 키
    /// </summary>
    [Column("AS_BOARD_KEY")]
    public string? AsBoardKey { get; set; }
    /// <summary>
    /// RTU 키 접수할 때는 수용가 정보가 매칭되어 있는 상태이기 때문에 수용가 조회하고 RTU 키 조회할 수 있는 상태가 됨
    /// </summary>
    [Column("SUY_PK_MAIN")]
    public string? SuyPkMain { get; set; }

    /// <summary>
    /// AS 상태
    /// </summary>
    [Column("AS_STTUS")]
    public AsStatus AsStatus { get; set; }

    /// <summary>
    /// 요청 업체 - 전환
    /// </summary>
    [Column("COMPANY_ID")]
    public int CompanyId { get; set; }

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

    /// <summary>
    /// 세부설치 코드
    /// </summary>
    [Column("AS_TYPE_CODE")]
    public string AsTypeCode { get; set; }

    /// <summary>
    /// 요청 첨부 파일 리스트
    /// </summary>
    public IEnumerable<AsBoardFile> ReqAsBoardFileList { get; set; } = Enumerable.Empty<AsBoardFile>();
}
