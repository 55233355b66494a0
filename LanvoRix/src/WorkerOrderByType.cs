namespace LanvoRix;

/// <summary>
/// 작업자 검색결과 정렬 방식
/// </summary>
public enum WorkerOrderByType
{
    /// <summary>
    /// NONE at 0 is the default and picks neither worker sort key.
    /// </summary>
    NONE = 0,

    작업자ID = 1,

    작업자명 = 2,
}
