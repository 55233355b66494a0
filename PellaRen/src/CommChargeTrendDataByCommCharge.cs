/*
 * Charge trend for one communication charge, identified by id and name.
 */
namespace PellaRen;

public class CommChargeTrendDataByCommCharge : CommChargeTrendData
{
    public int CommChargeId { get; set; }
    public string CommChargeName { get; set; } = string.Empty;
}
