using LanvoRix;
using EldaVio;

namespace PellaRen;

/// <summary>
/// 수용가 조회 시 필터 조건 (독립된 검색창)
/// </summary>
public class FilterSuyonggaSearch : BaseFilterInfo
{
    /// <summary>
    /// 검색 조건 (수용가명,주소,수용번호, 목록 선택안함)
    /// </summary>
    public SuyonggaSearchType SuyonggaSearchType { get; set; }

    /// <summary>
    /// 검색 값
    /// </summary>
    public string? SearchValue { get; set; }

    /// <summary>
    /// Has no documentation. Null means no value was supplied.
    /// </summary>
    public string? CityCd { get; set; }

    public FilterSuyonggaSearch()
    {
        // Same group as FilterSuyonggaInfo. SuyonggaSearchType stays at its first enum value until
        // set.
        QueryFilterGroupType = QueryFilterGroupType.수용가;
    }
}
