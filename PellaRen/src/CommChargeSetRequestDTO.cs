/*
 * Adds six charge fields, including an int named CommCharge, to SetRequestBaseDTO<int>.
 */
using LanvoRix;
using EldaVio;

namespace PellaRen;

public class CommChargeSetRequestDTO : SetRequestBaseDTO<int>
{
    public int CommChargeId { get; set; }
    public string ContractName { get; set; }
    public IspCommType IspCommType { get; set; }
    /// <summary>
    /// Inside this class the name CommCharge refers to this int, not to the CommCharge type.
    /// </summary>
    public int CommCharge { get; set; }
    public string MngName { get; set; }
    public string Source { get; set; }
}
