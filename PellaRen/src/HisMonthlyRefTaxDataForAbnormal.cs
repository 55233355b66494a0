/*
 * Reads a unit's tax usage from WTV01MM_REF_TAX_DATA.
 */
using LanvoRix;

namespace PellaRen;

[Table("WTV01MM_REF_TAX_DATA")]
public class HisMonthlyRefTaxDataForAbnormal : BaseModel
{
    [Column("SUY_PK_RM")] public string? SuyPkRm { get; set; }
    [Column("TAX_USAGED_VALUE")] public double? TaxUsagedValue { get; set; }
    /// <summary>
    /// Has no Column attribute, so it stays null until calling code fills it.
    /// </summary>
    public double? TaxUsagedValueAvgPerDay { get; set; }
}
