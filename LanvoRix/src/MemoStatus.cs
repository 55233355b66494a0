namespace LanvoRix;

/// <summary>
///  메모 상태
/// </summary> 
public enum MemoStatus
{
    /// <summary>
    /// Zero is the default, meaning no status.
    /// </summary>
    NONE = 0,
    NEW = 1,
    RECENT = 2,
    OLD = 3
} // end of enum MemoStatus
