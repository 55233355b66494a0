using LanvoRix;
using EldaVio;

namespace PellaRen;

/// <summary>
/// 검침현황 > 원격검침 > 검침이력 필터 조건
/// </summary>
public class FilterTaxInfo : BaseFilterInfo
{
    public FilterTaxInfo()
    {
        // Binds the filter to DATETIME_BEGIN_END_WITH_GUMCHIM. The dates are strings in the 2001-02-26 form and are not parsed
        // or checked here.
        QueryFilterGroupType = QueryFilterGroupType.DATETIME_BEGIN_END_WITH_GUMCHIM;
    }

    /// <summary>
    /// 검침일(부터) ( 2001-02-26 )
    /// </summary>
    public string? FromGumchimDate { get; set; }

    /// <summary>
    /// 검침일(까지) ( 2001-02-26 )
    /// </summary>
    public string? ToGumchimDate { get; set; }

    /// <summary>
    /// 검침일기준(홀수 1 / 짝수2)
    /// </summary>
    public string? GumchimOddEven { get; set; }
}
