namespace DorleZo;


/// <summary>
/// Selects the tooltip layout for a series chart; several members share names with
/// SeriseChartDataType.
/// </summary>
public enum SeriseChartToolTipType
{
    NONE,
    BASE_KEYVALUE,
    USAGE_TAX,              // 사용량 + 사용금액 + 한전금액
    COMM_CHARGE_STATUS,     // 통신상태 + 통신요금
    COMM_STATUS_OLDNEW,     // 통신상태 - 신설/기존 신규
    USAGE_TREND_DAY,        // 사용량 동향 - 일별 : 계량모델별 git suyongga info 더미데이터 키 참조
    USAGE_TREND_HOUR,       // 사용량 동향 - 시간별 : 계량모델별 git suyongga info 더미데이터 키 참조
    INSTALL_PROGRESS,       // 설치 진행 상태 : 전체, 설치참여
    COMM_STATUS_HOUR,       //통신상태  - 시간별
    COMM_STATUS_WEEK,       //통신상태  - 주간별
    COMM_STATUS_MONTH,       //통신상태  - 월간별
    COMM_CHARGE_TREND,          /* 통신요금 요량월별 추이 */
    USAGE_TREND_PERIOD,             /* 사용량 동향 - 월단위 */
    TOPOGRAPHYSECTION,      /* 지형단면도 */
    /// <summary>
    /// BASE_CATEGORY_KEYVALUE is declared last, so its numeric value is the highest in this enum.
    /// </summary>
    BASE_CATEGORY_KEYVALUE,
}
