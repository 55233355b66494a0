using LanvoRix;

namespace PellaRen;

/// <summary>
/// 작업요청 정보
/// </summary>
public class MobileInstallChangeReq : BaseDml
{
    /// <summary>
    /// 작업 타입
    /// </summary>
    public TaskType TaskType { get; set; }

    /// <summary>
    /// 기존 설치수용가의 수용가키
    /// </summary>
    public string OriSuyPkMain { get; set; }

    /// <summary>
    /// 대상 설치수용가의 수용가키
    /// </summary>
    public string TgtSuyPkMain { get; set; }

    /// <summary>
    /// 요청 ID
    /// </summary>
    public int ReqUserSeqId { get; set; }

    /// <summary>
    /// 요청 사유
    /// </summary>
    public string? ReqReason { get; set; }

    /// <summary>
    /// 요청 사유 메모
    /// </summary>
    public string? ReqReasonNote { get; set; }
    
    /// <summary>
    /// RTU 이관 여부 SMART
    /// </summary>
    public bool IsTransRm { get; set; } 
    
    /// <summary>
    /// 당월정산 이관여부 SMART
    /// </summary>
    public bool IsTransGumchim { get; set; } 
    
    /// <summary>
    /// 특이 이미지 이관여부
    /// </summary>
    public bool IsTransImg { get; set; } 
    
    /// <summary>
    /// RTU 최초설치로 복원시에만 사용
    /// </summary>
    public bool IsRestoreRm { get; set; } = true;
}
