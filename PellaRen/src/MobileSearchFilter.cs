using LanvoRix;

namespace PellaRen;

/// <summary>
/// General mobile search filter: the search type decides how SearchValue is read, and CityCd
/// narrows the search to one region.
/// </summary>
public class MobileSearchFilter
{
    /// <summary>
    /// 검색어 종류 선택
    /// </summary>
    public MobileSearchType SearchType { get; set; }   // 검색어 종류

    /// <summary>
    /// 검색어
    /// </summary>
    public string SearchValue { get; set; }                  // 구분 코드

    /// <summary>
    /// 시도코드
    /// </summary>
    public string CityCd { get; set; }
}
