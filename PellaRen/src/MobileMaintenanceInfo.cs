using LanvoRix;

namespace PellaRen;


/// <summary>
/// 현장 유지보수 내역 객체를 정의합니다.
/// </summary>
public class MobileMaintenanceInfo
{
    /// <summary>
    /// 유지보수 구분
    /// </summary>
    public MngType MngType { get; set; }

    /// <summary>
    /// 유지보수 결과
    /// </summary>
    public MngRst MngRst { get; set; }

    /// <summary>
    /// 유지보수 일시
    /// </summary>
    public DateTime? BaseDateTime { get; set; }

    /// <summary>
    /// 유지보수 내역
    /// </summary>
    public string? MngNote { get; set; }

    /// <summary>
    /// (전환) 내용
    /// </summary>
    public string Content { get; set; }
}
