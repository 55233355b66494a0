using LanvoRix;

namespace PellaRen;

/// <summary>
/// One customer row in the metering history list. It combines the work and arrears flags, the A/S
/// record, the customer and meter details, and the current and previous month billing close dates
/// and readings. LeakEstimationCount is described as tracking up to three registrations, but
/// nothing here enforces that limit.
/// </summary>
public class MeteringHistoryData
{
    /// <summary>
    /// 일련번호
    /// </summary>
    public int Sequence { get; set; }

    /// <summary>
    /// 계량기 업종 구분 태그
    /// </summary>
    public MeterKindTag MeterKindTag { get; set; }

    /// <summary>
    /// 당월검침확인용 프로퍼티
    /// </summary>
    public bool IsMeteringCurrMonth { get; set; }

    /// <summary>
    /// 원격검침기 설치여부 확인
    /// </summary>
    public bool IsRemoteInstalled { get; set; }

    /// <summary>
    /// 누수추정량 등록 회수(3회까지 관리 가능하도록)
    /// </summary>
    public int LeakEstimationCount { get; set; }

    /// <summary>
    /// 모바일 AS 용 정보
    /// </summary>
    public MobileAsBoardInfo MobileAsBoardInfo { get; set; }

    /// <summary>
    /// 기록 조회 상태
    /// </summary>
    public WorkHistory WorkHistory { get; set; }

    /// <summary>
    /// 체납여부
    /// </summary>
    public bool IsArrears { get; set; }

    /// <summary>
    /// 차관 현황
    /// </summary>
    public BuildStatus BuildStatus { get; set; }

    /// <summary>
    /// 수용가 준비물
    /// </summary>
    public MobileSuyonggaInfo MobileSuyonggaInfo { get; set; }

    /// <summary>
    /// 계량기 준비물
    /// </summary>
    public MobileMeterUnitInfo MobileMeterUnitInfo { get; set; }

    #region [ 이력조회용 ]
    /// <summary>
    /// 최근 부과(마감)일자
    /// </summary>
    public string GumchimCode { get; set; }

    /// <summary>
    /// 부과(마감)구분
    /// </summary>
    public string GumchimCodeDisplayName { get; set; }

    /// <summary>
    /// 현재 월 부과(마감)일자
    /// </summary>
    public string CurrGumDate { get; set; }

    /// <summary>
    /// 현재 월 부과(마감)당시 지침
    /// </summary>
    public double? CurrGumChim { get; set; }

    /// <summary>
    /// 직전월 부과(마감)일자
    /// </summary>
    public string LastGumDate { get; set; }

    /// <summary>
    /// 직전월 부과(마감)당시 지침
    /// </summary>
    public double? LastGumChim { get; set; }
    #endregion
}
