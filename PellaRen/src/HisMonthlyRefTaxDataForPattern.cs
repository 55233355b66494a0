/*
 * Reads a unit's tax usage together with its month number from the same tax table.
 */
using LanvoRix;

namespace PellaRen;

[Table("WTV01MM_REF_TAX_DATA")]
public class HisMonthlyRefTaxDataForPattern : BaseModel
{
    [Column("SUY_PK_RM")] public string? SuyPkRm { get; set; }
    [Column("MONTH")] public int Month { get; set; }
    [Column("TAX_USAGED_VALUE")] public double? TaxUsagedValue { get; set; }
}
