using System;
using EldaVio;

namespace PellaRen;

/// <summary>
/// Search filter for replacement-list upload history, sent through the shared get-request base.
/// </summary>
public class RepaceListUploadHisListRequestDTO : GetRequestBaseDTO
{
    // =======================
    // 검색
    // =======================
    /// <summary>
    /// 시작일시
    /// </summary>
    public DateTime FromDateTime { get; set; }

    /// <summary>
    /// 종료일시
    /// </summary>
    public DateTime ToDateTime { get; set; }

    /// <summary>
    /// 사업자명
    /// </summary>
    public string? CompanyName { get; set; }

    /// <summary>
    /// 업로드파일명
    /// </summary>
    public string? UploadFileName { get; set; }
}
