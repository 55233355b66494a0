namespace PellaRen;

/// <summary>
/// 모바일 지역 정보 Class
/// </summary>
public class MobileDistrictInfo
{
    /// <summary>
    /// 시도명
    /// </summary>
    public string CityName { get; set; }

    /// <summary>
    /// 지자체명
    /// </summary>
    public string LocGovName { get; set; }

    /// <summary>
    /// 기초 지자체명
    /// </summary>
    public string BLocGovName { get; set; }

    /// <summary>
    /// 블록명
    /// </summary>
    public string BlockName { get; set; }

    /// <summary>
    /// 소블록명
    /// </summary>
    public string SmallBlockName { get; set; }
}
