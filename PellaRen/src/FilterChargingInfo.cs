using LanvoRix;
using EldaVio;

namespace PellaRen;


/// <summary>
/// 검침현황 > 원격검침 > 검침이력 필터 조건
/// </summary>
public class FilterChargingInfo : BaseFilterInfo
{
    public FilterChargingInfo()
    {
        // Tags this filter with its query group. Code that reads QueryFilterGroupType after
        // construction sees this value unless a caller overwrites it.
        QueryFilterGroupType = QueryFilterGroupType.과금정보;
    }

    /// <summary>
    /// 과금정보 필터 적용 대상 검침구분
    /// </summary>
    public GumchimPeriod GumchimPeriod { get; set; }

    /// <summary>
    /// 검침일(부터)
    /// </summary>
    public int FromGumChimIl { get; set; }

    /// <summary>
    /// 검침일(까지)
    /// </summary>
    public int ToGumChimIl { get; set; }

    /// <summary>
    /// 검침일 차이 기준이 되는 기준일  ( 지정된 기간(Month, FromGumChimIl, ToGumChimIl)에 검침일이 없으면 전기 또는 후기의 가장 가까운 날의 차이로 계산함 / 0,1,2 중에 하나 / 0=system now)
    /// </summary>
    public bool UseChargeBaseDay { get; set; }
}
