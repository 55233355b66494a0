/*
 * Charge and percentage share for one ISP communication type.
 */
using LanvoRix;

namespace PellaRen;

public class CommChargeInfoPerIspCommType
{
    public IspCommType IspCommType { get; set; }
    public double Per { get; set; }
    public int Charge { get; set; }
}
