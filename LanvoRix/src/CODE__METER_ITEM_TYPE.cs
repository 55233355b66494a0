namespace LanvoRix;

/// <summary>
/// 검침항목유형
/// (REMOTE_RM_METER_ITEM / MRDG_ITEM_TYPE_CODE)<br/>
/// 한색계공통에서 이 uint 형 값을 코드로 사용하므로 강제 형식을 맞춘다.
/// </summary>
public enum CODE__METER_ITEM_TYPE
{
    /// <summary>
    /// 지침
    /// </summary>
    적산유량 = 11,

    /// <summary>
    /// 순시유량
    /// </summary>
    순시유량 = 12,

    /// <summary>
    /// 공급량
    /// </summary>
    공급량 = 13,

    /// <summary>
    /// 관압 유토 통합 계량기 항목 
    /// </summary>
    관압 = 14,

    /// <summary>
    /// 유속 유토 통합 계량기 항목
    /// </summary>
    유속 = 15,

    /// <summary>
    /// Values skip 16 and continue from 17; the numbers are stored codes, so keep them as they are.
    /// </summary>
    PH = 17,
    DO = 18,
    EC = 19,
    탁도 = 20,
    염소 = 21,

    /// <summary>
    /// 불명 = 999 marks an item code that is not recognised.
    /// </summary>
    불명 = 999
}
