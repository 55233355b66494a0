/*
 * Shared base for charge trends, holding average and total price and quantity figures plus a
 * monthly series.
 */
namespace PellaRen;

public class CommChargeTrendData
{
    public int AverageUnitPrice { get; set; } = 0;
    public int AverageUnitQuantity { get; set; } = 0;
    public int TotalUnitPrice { get; set; } = 0;
    public int TotalQuantity { get; set; } = 0;
    /// <summary>
    /// Starts as an empty list, not null.
    /// </summary>
    public List<MonthlyCommChargeTrend> MonthlyData { get; set; } = new List<MonthlyCommChargeTrend>();
}
