namespace LanvoRix;

/// <summary>
/// 거리기계열 설비유형
/// (Config_CommonCode / CmmnCdGrp_Id : 376)
/// </summary>
public enum CODE__DEVICE_TYPE
{
    /// <summary>
    /// NONE = 0 is the default, for a device with no equipment type.
    /// </summary>
    NONE = 0,

    /// <summary>
    /// 유량계
    /// </summary>
    유량계 = 1,

    /// <summary>
    /// 수압계
    /// </summary>
    수압계 = 2,

    /// <summary>
    /// 수질계
    /// </summary>
    수질계 = 3
}
