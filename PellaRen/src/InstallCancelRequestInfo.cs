using LanvoRix;
using System.ComponentModel.DataAnnotations;

namespace PellaRen;

/// <summary>
/// 설치취소 요청 정보
/// </summary>
public class InstallCancelRequestInfo
{
    /// <summary>
    /// 설치 취소 사유
    /// </summary>
    public string? InstallCancelReason { get; set; }

    /// <summary>
    /// 설치 취소 사유 직접 입력
    /// </summary>
    public string? InstallCancelReasonNote { get; set; }

    /// <summary>
    /// 수거 유무
    /// </summary>
    public IsRmUnitRecall IsRmUnitRecall { get; set; } = IsRmUnitRecall.회수_완료;

    /// <summary>
    /// 장치 보관 위치
    /// </summary>
    public string? RmUnitRecallLocation { get; set; }

    /// <summary>
    /// 장치 보관 위치 직접 입력
    /// </summary>
    public string? RmUnitRecallLocationNote { get; set; }
}
