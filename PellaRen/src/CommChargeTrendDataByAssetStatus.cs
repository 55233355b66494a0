/*
 * Charge trend narrowed to a single asset status.
 */
using LanvoRix;

namespace PellaRen;

public class CommChargeTrendDataByAssetStatus : CommChargeTrendData
{
    public AssetStatus AssetStatus { get; set; } }
