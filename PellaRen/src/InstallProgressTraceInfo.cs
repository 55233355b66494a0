namespace PellaRen;

/// <summary>
/// 설치정보 작업자별 상세
/// </summary>
public class InstallProgressTraceInfo
{
    /// <summary>
    /// 작업자 정보
    /// </summary>
    public UserInfo? WorkerInfo { get; set; }

    /// <summary>
    /// 작업자 추적 정보
    /// </summary>
    public IEnumerable<TargetInfo> TraceInfoList { get; set; } = Enumerable.Empty<TargetInfo>();
}
