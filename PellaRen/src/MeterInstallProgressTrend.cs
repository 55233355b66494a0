namespace PellaRen;

/// <summary>
/// 설치현황 > 계측설치현황 그래프(개별업체 상세) 일별 설치계량기수
/// </summary>
public class MeterInstallProgressTrend
{
    /// <summary>
    /// 설치일시
    /// </summary>
    public DateTime InstallDateTime { get; set; }

    /// <summary>
    /// 수용가 교체해더사항 / -- 원격검침 영역 건물돌입현황 > BuildCount
    /// </summary>
    public int HeadCnt { get; set; }

    /// <summary>
    /// 그래프 - 일별설치계량기 수
    /// </summary>
    public List<StatusInfoPerMeterJobMngType> PerDayInstalledList { get; set; } = new List<StatusInfoPerMeterJobMngType>();
}
