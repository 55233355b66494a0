namespace PellaRen;

/// <summary>
/// 설치현황 > 계측설치현황 그래프(개별업체 상세) 일별 설치계측기수 (계측기교체 상태별)
/// </summary>
public class InstallProgressMeterTrend
{
    /// <summary>
    /// 설치일시
    /// </summary>
    public DateTime InstallDateTime { get; set; }

    /// <summary>
    /// 집계
    /// </summary>
    public MeterJobStatusInfo? MeterJobStatusInfo { get; set; }
}
