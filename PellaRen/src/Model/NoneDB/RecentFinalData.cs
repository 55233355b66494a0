namespace PellaRen.Model.NoneDB;

/// <summary>
/// 최근 등록된 원격검침값
/// </summary>
public class RecentFinalData
{
    /// <summary>
    /// All values are null when no remote reading has been recorded yet.
    /// </summary>
    public string? LastRcvDate { get; set; }
    public string? LastMeterDate { get; set; }
    public double? LastMeterValue { get; set; }
}
