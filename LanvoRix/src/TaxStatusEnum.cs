namespace LanvoRix
{
    /// <summary>
    /// 확인불가 (0) is the default, so an unset status reads as "cannot confirm", not as 이상없음.
    /// </summary>
    public enum TaxStatus
    {
        확인불가 = 0,
        이상없음 = 1,
        과소 = 2,
        과다 = 3,
        기타 = 4,
    }

    public enum TaxStatusCondition
    {
        전체 = 0, //전체
        검침정상만 = 1,
        이상이슈만 = 2
    }

    /// <summary>
    /// 계산불가 uses 999, away from the method values, so added methods can take 2 upward.
    /// </summary>
    public enum UsagedValueType
    {
        적산차 = 0, // 적산차 (검침이력 기본, 원격검침율/미수집보고 등에서도 필요하므로 0순위)
        사용량합 = 1, // 사용량 합계 (검침이력 차순위)
        계산불가 = 999, // 계산불가
    }
}
