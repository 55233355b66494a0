using LanvoRix;

namespace PellaRen;

/// <summary>
/// A/S 게시판 객체를 정의합니다.
/// </summary>
public class MobileAsBoardInfo
{
    /// <summary>
    /// AS 게시판 KEY
    /// </summary>
    public string AsBoardKey { get; set; }

    /// <summary>
    /// AS 진행 여부 (요청 시 true, 철거/해지/장기 미통신/밸브 잠김/동파 요청 false)
    /// </summary>
    public bool IsAsOngoing { get; set; }

    /// <summary>
    /// AS 상태(AsStatus)
    /// </summary>
    public AsStatus AsStatus { get; set; }

    /// <summary>
    /// 등록 일시
    /// </summary>
    public DateTime RegisterDateTime { get; set; }

    /// <summary>
    /// 최종 업데이트 일시
    /// </summary>
    public DateTime LastUpdateDateTime { get; set; }

    /// <summary>
    /// 요청 일시
    /// </summary>
    public DateTime ReqDateTime { get; set; }

    /// <summary>
    /// 업체명
    /// </summary>
    public string CompanyName { get; set; }

    /// <summary>
    /// 요청 내용
    /// </summary>
    public string ReqContent { get; set; }

    /// <summary>
    /// (전환) 요청 내용
    /// </summary>
    public string ReqContentDisplay { get; set; }

    /// <summary>
    /// 요청 사용자 정보
    /// </summary>
    public MobileUserBasicInfo ReqUserInfo { get; set; }

    /// <summary>
    /// (대분류) 응답 사유 코드
    /// </summary>
    public string ReplyReasonCode { get; set; }

    /// <summary>
    /// (대분류) 응답 사유
    /// </summary>
    public string ReplyReason { get; set; }

    /// <summary>
    /// (소분류) 응답 사유 코드
    /// </summary>
    public string ReplyProcessCode { get; set; }

    /// <summary>
    /// (소분류) 응답 사유
    /// </summary>
    public string ReplyProcess { get; set; }

    /// <summary>
    /// 응답 내용(메모)
    /// </summary>
    public string ReplyContent { get; set; }

    /// <summary>
    /// (전환) 응답 내용(메모)
    /// </summary>
    public string ReplyContentDisplay { get; set; }

    /// <summary>
    /// 응답 사용자 정보
    /// </summary>
    public MobileUserBasicInfo ReplyUserInfo { get; set; }

    /// <summary>
    ///  응답 일시
    /// </summary>
    public DateTime ReplyDateTime { get; set; }

    /// <summary>
    /// (대분류) 세부설치 코드
    /// </summary>
    public string AsTypeCode { get; set; }
}
