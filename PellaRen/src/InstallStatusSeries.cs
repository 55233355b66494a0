namespace PellaRen;

#region 설치현황
/// <summary>
/// 설치 그래프
/// </summary>
public class InstallStatusSeries
{
    /// <summary>
    /// 검색 시간  ( 2024-02-01 )
    /// </summary>
    public DateTime DateTime { get; set; }

    /// <summary>
    /// 장치교체대상 상태 목록
    /// </summary>
    public BuildStatusCountInfo BuildStatusCountInfo { get; set; } = new BuildStatusCountInfo();
}
#endregion
