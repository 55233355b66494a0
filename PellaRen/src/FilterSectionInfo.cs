using LanvoRix;
using EldaVio;
using System.Collections.Generic;

namespace PellaRen;

/// <summary>
/// 공통 구역 정보 필터 조건
/// </summary>
public class FilterSectionInfo : BaseFilterInfo
{
    /// <summary>
    /// 필터적용대상시도리스트
    /// </summary>
    public IEnumerable<int> UpLocGovIdList { get; set; } = Enumerable.Empty<int>();

    /// <summary>
    /// 필터적용대상시군구리스트
    /// </summary>
    public IEnumerable<int> LocGovIdList { get; set; } = Enumerable.Empty<int>();

    /// <summary>
    /// 필터적용대상시군구리스트
    /// </summary>
    public IEnumerable<int> DivisionIdList { get; set; } = Enumerable.Empty<int>();

    /// <summary>
    /// 필터적용대상구역1리스트
    /// </summary>
    public IEnumerable<int> Block1IdList { get; set; } = Enumerable.Empty<int>();

    /// <summary>
    /// 필터적용대상구역2리스트
    /// </summary>
    public IEnumerable<int> Block2IdList { get; set; } = Enumerable.Empty<int>();

    /// <summary>
    /// Constructor. All five id lists start as empty sequences.
    /// </summary>
    public FilterSectionInfo()
    {
        // Binds the filter to 구간정보. SectionLocGovType stays at its first enum value until a
        // caller assigns it.
        QueryFilterGroupType = QueryFilterGroupType.구간정보;
    }

    /// <summary>
    /// 수용가 검색시 - 시도/시군구 검색 구분
    /// </summary>
    public SectionLocGovType SectionLocGovType { get; set; }
}
