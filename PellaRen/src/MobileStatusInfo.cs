using System;

namespace PellaRen;

/// <summary>
/// 모바일 상태 정보 객체
/// </summary>
public class MobileStatusInfo<TEnum> where TEnum : Enum
{
    /// <summary>
    /// 상태
    /// </summary>
    public TEnum Status { get; set; }

    /// <summary>
    /// 선택 여부
    /// </summary>
    public bool IsChecked { get; set; }

    /// <summary>
    /// 항목명
    /// </summary>
    public string ItemName { get; set; }

    /// <summary>
    /// 건수
    /// </summary>
    public int Count { get; set; }
}
