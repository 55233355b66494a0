using LanvoRix;

namespace PellaRen;

/// <summary>
/// Customer whose communication looks abnormal, with the company, AS status and maintainer.
/// </summary>
public class CommunicationAbnormal
{
    public SuyonggaInfo SuyonggaInfo { get; set; } = null!;
    public string CompanyName { get; set; } = null!;
    /// <summary>
    /// 마지막 수신일시 문자열.
    /// <para>Redis 값</para>
    /// </summary>
    public string? LastDateTime { get; set; }
    /// <summary>
    /// AS 상태
    /// </summary>
    public AsStatus AsStatus { get; set; }
    /// <summary>
    /// null! only quiets the nullable warning; the producer must set it.
    /// </summary>
    public string MaintenanceCompanyName { get; set; } = null!;
}
