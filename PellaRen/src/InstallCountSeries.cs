using LanvoRix;

namespace PellaRen;

#region 설치현황
/// <summary>
/// 설치 그래프
/// </summary>
public class InstallCountSeries
{
    /// <summary>
    /// 설치일시
    /// </summary>
    public DateTime InstallDateTime { get; set; }

    /// <summary>
    /// 분기
    /// </summary>
    public QuarterType QuarterType { get; set; }

    /// <summary>
    /// 전체 수용가 수 ( 대상 비대상 미설치 합 )
    /// </summary>
    public int TotalSuyCnt { get; set; }

    /// <summary>
    /// 대상 수용가 수
    /// </summary>
    public int TargetSuyCnt { get; set; }

    /// <summary>
    /// 대상(%) 수용가 수 / 전체 수용가 비율
    /// </summary>
    public double TargetSuyPer { get; set; }

    /// <summary>
    /// 비대상 수용가 수
    /// </summary>
    public int NoneTargetSuyCnt { get; set; }

    /// <summary>
    /// 비대상(%) 수용가 수 / 전체 수용가 비율
    /// </summary>
    public double NoneTargetSuyPer { get; set; }

    /// <summary>
    /// 미설치 수용가 수
    /// </summary>
    public int InstalledSuyCnt { get; set; }

    /// <summary>
    /// 미설치(%)	수용가 수 / 전체 수용가 비율
    /// </summary>
    public double InstalledSuyPer { get; set; }
}
#endregion
