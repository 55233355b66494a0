namespace PellaRen;

/// <summary>
/// 수용가 정보
/// </summary>
public class HourlyGumchimDataBySuyonggaList
{
    /// <summary>
    /// 수용번호
    /// </summary>
    public string? SuyPkMain { get; set; }

    /// <summary>
    /// 시간별 사용패턴 목록
    /// </summary>
    public IEnumerable<HourlyData> HourlyData { get; set; } = Enumerable.Empty<HourlyData>();
}
