using System.Collections.Generic;
using EldaVio;

namespace PellaRen;

/// <summary>
/// Answers an upload with maintenance rows plus per-row details and separate verification results
/// for the old and new terminals.
/// </summary>
public class RepaceListUploadListSetResponseDTO : GetResponseBaseDTO<HisRmMaintenance>
{
    /// <summary>
    /// 변경 배치 번호 (업로드 이력 키)
    /// </summary>
    public string? ChangeUploadKey { get; set; }

    /// <summary>
    /// 변경 업로드 상세 (엑셀 행 기준)
    /// </summary>
    public IEnumerable<RmUnitChangeUploadRowInfo>? RmUnitChangeUploadRowInfo { get; set; }

    /// <summary>
    /// 구 단말 검증 결과
    /// </summary>
    public ChangeUploadVerificationResult? OldVerificationResult { get; set; }

    /// <summary>
    /// 신 단말 검증 결과
    /// </summary>
    public ChangeUploadVerificationResult? NewVerificationResult { get; set; }
}
