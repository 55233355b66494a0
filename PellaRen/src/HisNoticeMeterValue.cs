using LanvoRix;

namespace PellaRen;

/// <summary>
/// History row for one meter-reading notice sent to a customer, keyed by MessageId. The notice
/// dates are kept as strings, and ActualMessageId and ActualMessageType record the message that was
/// actually dispatched. A null BizFinalResult means no final result has come back yet, so that row
/// still counts as an unanswered notice.
/// </summary>
[Table("WTIHIS_NOTICE_METER_VLU_TB")]
public class HisNoticeMeterValue: BaseDml
{
    #region [필드]
    /// <summary>
    /// 메시지 아이디(메시지 식별용 uniqeKey)
    /// </summary>
    [Column("MESSAGE_ID")]
    public long MessageId { get; set; }

    /// <summary>
    /// 안내일자
    /// </summary>
    [Column("NOTICE_DT")]
    public string? NoticeDt { get; set; }

    /// <summary>
    /// 수용가 기본 PK
    /// </summary>
    [Column("SUY_PK_MAIN")]
    public string? SuyPkMain { get; set; }

    /// <summary>
    /// 값
    /// </summary>
    [Column("METER_VALUE")]
    public double? MeterValue { get; set; }

    /// <summary>
    /// 검침일시
    /// </summary>
    [Column("METER_DT")]
    public string? MeterDt { get; set; }

    /// <summary>
    /// 안내 발송 메시지
    /// </summary>
    [Column("NOTICE_MESSAGE")]
    public string? NoticeMessage { get; set; }

    /// <summary>
    /// 수신자 번호
    /// </summary>
    [Column("PHONE_NUMBER")]
    public string? PhoneNumber { get; set; }

    /// <summary>
    /// 검침원 아이디
    /// </summary>
    [Column("METERMAN_ID")]
    public int MeterManId { get; set; }

    /// <summary>
    /// 검침원 코드
    /// </summary>
    [Column("METERMAN_CODE")]
    public string MeterManCode { get; set; }

    /// <summary>
    /// 안내 발송 신청 성공 여부
    /// </summary>
    [Column("NOTICE_REQUEST_SUCCESS_YN")]
    public bool? NoticeRequestSuccessYn { get; set; }

    /// <summary>
    /// 안내 발송 성공 여부
    /// </summary>
    [Column("NOTICE_SUCCESS_YN")]
    public bool? NoticeSuccessYn { get; set; }

    /// <summary>
    /// 안내발송 결과 상세
    /// </summary>
    [Column("NOTICE_SUCCESS_DETAIL")]
    public string? NoticeSuccessDetail { get; set; }

    /// <summary>
    /// 수신자 응답 데이터
    /// </summary>
    [Column("RST_NOTICE")]
    public string? RstNotice { get; set; }

    /// <summary>
    /// 파이어스에서 전달된 리시버
    /// </summary>
    [Column("RECEIVER")]
    public string? Receiver { get; set; }

    /// <summary>
    /// 실제 문체 발송 메시지 아이디(newsoul messageId)
    /// </summary>
    [Column("ACTUAL_MESSAGE_ID")]
    public long ActualMessageId { get; set; }

    /// <summary>
    /// 실제 문체 발송 메시지 타입(newsoul messageType)
    /// (예, 192=KAKAO_ALIMTOLK, 256=PUSH, 512=SMS/LMS)
    /// </summary>
    [Column("ACTUAL_MESSAGE_TYPE")]
    public SnsAlarmMessageType? ActualMessageType { get; set; }

    /// <summary>
    /// 문체 최종 처리 결과
    /// (예, success, fail, null - null 이면 미응답안내이므로 파이어스에 요청해서 다비에 안내대상자로 표시해야함)
    /// </summary>
    [Column("BIZ_FINAL_RESULT")]
    public string? BizFinalResult { get; set; }

    /// <summary>
    /// 문체에서 정산시 받은 bizResultCode 필드값
    /// </summary>
    [Column("BIZ_ERROR_CODE")]
    public string? BizErrorCode { get; set; }

    /// <summary>
    /// 문체에서 최종 처리 결과를 받은 일시
    /// </summary>
    [Column("BIZ_RECEIVE_TIME")]
    public string? BizReceiveTime { get; set; }
    #endregion

    #region [부가 정보]
    // 수용가 테이블 연관 데이터
    public SuyonggaInfo? SuyonggaInfo { get; set; }

    // 검침원 테이블 연관 데이터
    public MeterManInfo? MeterManInfo { get; set; }

    // 공통 코드 연관 데이터 - 시군구코드
    public CommonCodeInfo? CityCodeInfo { get; set; }
    #endregion
}
