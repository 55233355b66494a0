using LanvoRix;

namespace PellaRen;

/// <summary>
/// 수용가 검색 Filter
/// </summary>
public class MobileSuyonggaSearchFilter
{
    /// <summary>
    /// 검색어 종류 선택
    /// </summary>
    public MobileSuyonggaSearchType SearchType { get; set; }   // 검색어 종류

    /// <summary>
    /// 검색어
    /// </summary>
    public string SearchValue { get; set; }                  // 구분 코드

    /// <summary>
    /// 시도코드
    /// </summary>
    public string CityCd { get; set; }

    /// <summary>
    /// Used for logging the filter; null values print as empty text inside the parentheses.
    /// </summary>
    public override string ToString()
    {
        // Example: SearchType(Name), SearchValue(abc), CityCd(11).
        return $"SearchType({SearchType}), SearchValue({SearchValue}), CityCd({CityCd})";
    }
}
