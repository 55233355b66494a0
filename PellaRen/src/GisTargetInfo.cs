namespace PellaRen;

/// <summary>
/// GISInfo
/// </summary>
public class GisTargetInfo
{
    /// <summary>
    /// Value값(PK/수용가 명/수용가 번호/주소)
    /// </summary>
    public string ValueStr { get; set; }

    /// <summary>
    /// 수용가 정보
    /// </summary>
    public MobileSuyonggaInfo? MobileSuyonggaInfo { get; set; }

    /// <summary>
    /// 계량기 정보
    /// </summary>
    public MobileMeterUnitInfo? MobileMeterUnitInfo { get; set; }

    /// <summary>
    /// RTU 정보
    /// </summary>
    public MobileRmUnitInfo? MobileRmUnitInfo { get; set; }
}
