namespace PellaRen;

/// <summary>
/// 공휴일 정보
/// </summary>
public class HolidayInfo
{
    /// <summary>
    /// 공휴일 일자 (yyyy-MM-dd)
    /// </summary>
    public string? Date { get; set; }

    /// <summary>
    /// 공휴일명
    /// </summary>
    public string? HoliDayName { get; set; }
}
