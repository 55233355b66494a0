namespace LanvoRix;

/// <summary>
/// 단말작업현황 조회상태
/// </summary>
public enum WorkerRmJobStatus
{
    /// <summary>
    /// Zero is the default, so an unset lookup asks for 미완료.
    /// </summary>
    미완료 = 0,

    미처리 = 1,

    /// <summary>
    /// 999 follows the other enums' convention for the all-values filter.
    /// </summary>
    전체 = 999
}
