using LanvoRix;
using System.ComponentModel.DataAnnotations;

namespace PellaRen;

/// <summary>
/// 작업취소 요청 정보
/// </summary>
public class JobCancelRequestInfo
{
    /// <summary>
    /// 작업 취소 사유 리스트 (UserCode에 등록된 값)
    /// </summary>
    public string? JobCancelReason { get; set; }

    /// <summary>
    /// 작업 취소 사유 리스트 직접 입력시 입력되는 값 (직접 입력)
    /// </summary>
    public string? JobCancelReasonNote { get; set; }

    /// <summary>
    /// 계량기 폐기/수거 보관
    /// </summary>
    public IsMeterUnitRecall IsMeterUnitRecall { get; set; } = IsMeterUnitRecall.회수_완료;

    /// <summary>
    /// 계량기 수거 보관 장소 리스트 (UserCode에 등록된 값)
    /// </summary>
    public string? MeterUnitRecallLocation { get; set; }

    /// <summary>
    /// 계량기 수거 보관 장소 리스트 직접 입력시 입력되는 값 (직접 입력)
    /// </summary>
    public string? MeterUnitRecallLocationNote { get; set; }
}
