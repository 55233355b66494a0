using LanvoRix;

namespace PellaRen;

/// <summary>
/// RM UNIT 검색 Filter
/// </summary>
public class MobileRmUnitSearchFilter
{
    /// <summary>
    /// 검색어 종류 선택
    /// </summary>
    public MobileRmUnitSearchType SearchType { get; set; }   // 검색어 종류

    /// <summary>
    /// 검색어
    /// </summary>
    public string SearchValue { get; set; }                  // 구분 코드
}
