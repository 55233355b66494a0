/*
 * Charge trend narrowed to a single ISP communication type.
 */
using LanvoRix;

namespace PellaRen;

public class CommChargeTrendDataByIspCommType:CommChargeTrendData
{
    public IspCommType IspCommType { get; set; }
}
