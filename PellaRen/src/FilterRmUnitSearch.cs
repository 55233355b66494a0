using LanvoRix;
using EldaVio;

namespace PellaRen;

/// <summary>
/// 검침상태 리스트 필터 조건
/// </summary>
public class FilterRmUnitSearch : BaseFilterInfo
{
    public FilterRmUnitSearch()
    {
        // Uses the same group as FilterRmUnitInfo, but carries only the unique-id type and RmText.
        QueryFilterGroupType = QueryFilterGroupType.원격단말기;
    }

    /// <summary>
    /// 원격장치 고유키 검색 구분
    /// </summary>
    public RemoteUnitUniqueIdType RemoteUnitUniqueIdType { get; set; }

    /// <summary>
    /// 원격전송기ID 검색조건
    /// </summary>
    public string? RmText { get; set; }
}
