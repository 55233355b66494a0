using LanvoRix;
using Newtonsoft.Json;

namespace PellaRen;

/// <summary>
/// 검색 상태 정보
/// </summary>
/// <remarks>
/// 검색조건에 사용되는 상태 리스트
/// </remarks>
public class FilterStatusInfo : ItemStatusInfo
{
    /// <summary>
    /// 선택여부
    /// </summary>
    public bool IsChecked { get; set; }

    /// <summary>
    /// 목표상태 여부
    /// </summary>
    public bool IsMarking { get; set; }
}
