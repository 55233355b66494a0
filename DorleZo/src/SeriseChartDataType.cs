namespace DorleZo;


/// <summary>
/// Selects which series dataset a chart shows; the Serise spelling is part of the type name.
/// </summary>
public enum SeriseChartDataType
{
    NONE,
    COMM_STATUS,            /* 통신 상태 - 일자별 */
    COMM_STATUS_WEEK,       /* 통신 상태 - 주간별 */
    COMM_STATUS_MONTH,      /* 통신 상태 - 월간별 */
    COMM_STATUS_HOUR,       /* 통신 상태 - 시간별 */
    COMM_STATUS_OLDNEW,     /* 통신 상태 - 농유무별 */
    COMM_STATUS_PROJECTCOMPANY,     /* 통신 상태 - 구축사별 */
    COMM_CHARGE_STATUS,     /* 통신 요금 상태 */
    USAGE_TREND_DAY,        /* 사용량 동향 - 일자별 */
    USAGE_TREND_MONTH,      /* 사용량 동향 - 월간별 */
    USAGE_TREND_PERIOD,     /* 사용량 동향 - 기간별 */
    USAGE_TREND_HOUR,       /* 사용량 동향 - 시간별 */
    INSTALL_PROGRESS,       /* 설치 진행 상태 */
    COMM_CHARGE_TREND,      /* 통신요금 요량월별 추이 */
    TOPOGRAPHYSECTION,      /* 지형단면도 */
    /// <summary>
    /// ALL_BLOCK and DETAIL_BLOCK group the data by block rather than by time.
    /// </summary>
    ALL_BLOCK,              /* 전체 블록별 */
    DETAIL_BLOCK,           /* 편외지 상세블록별 */

}
