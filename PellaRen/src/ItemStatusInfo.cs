using LanvoRix;
using Newtonsoft.Json;

namespace PellaRen;

/// <summary>
/// 상태 정보
/// </summary>
public class ItemStatusInfo
{
    /// <summary>
    /// 항목 타입
    /// </summary>
    public ItemType ItemType { get; set; }

    /// <summary>
    /// 그룹 ID
    /// </summary>
    public int ItemId { get; set; }

    /// <summary>
    /// 항목 ID
    /// </summary>
    public int ItemSubId { get; set; }

    /// <summary>
    /// 항목 코드 (Key로 사용)
    /// </summary>
    public string? ItemCode { get; set; }

    /// <summary>
    /// 항목 명칭 (Value로 사용)
    /// </summary>
    public string? ItemName { get; set; }

    /// <summary>
    /// 항목 집계  Count
    /// </summary>
    public int Cnt1 { get; set; }

    /// <summary>
    /// 항목 집계 Count
    /// </summary>
    public int Cnt2 { get; set; }

    /// <summary>
    /// 항목 집계 Count
    /// </summary>
    public int Cnt3 { get; set; }

    /// <summary>
    /// 항목 집계 Count
    /// </summary>
    public int Cnt4 { get; set; }

    /// <summary>
    /// 항목 집계 Percent
    /// </summary>
    public double Per1 { get; set; }

    /// <summary>
    /// 항목 집계 Percent
    /// </summary>
    public double Per2 { get; set; }

    /// <summary>
    /// 항목 집계 Percent
    /// </summary>
    public double Per3 { get; set; }

    /// <summary>
    /// 항목 집계 Percent
    /// </summary>
    public double Per4 { get; set; }

    /// <summary>
    /// 신규여부 (품종, 거래소, 계량기, 계량기그룹 / 품목에 따라 가공된 값이 사용됨)
    /// (신규 품종전기 설치 , 신규 계량기 종류 , 신규 계량기구분 , 신규 정전정보)
    /// </summary>
    public bool IsNew { get; set; }

}
