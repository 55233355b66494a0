using LanvoRix;

namespace PellaRen;

/// <summary>
/// 검침 상태 정보
/// </summary>
public class MeterJobMngTypeStatusInfo : BaseModel
{
    /// <summary>
    /// 목표 제조정보
    /// </summary>
    public LanvoRix.MeterJobMngType MeterJobMngType { get; set; }

    /// <summary>
    /// 미완료
    /// </summary>
    public int InCompleteCnt { get; set; }

    /// <summary>
    /// 미교체
    /// </summary>
    public int InCompleteChangeCnt { get; set; }

    /// <summary>
    /// 완료
    /// </summary>
    public int CompleteCnt { get; set; }

}
