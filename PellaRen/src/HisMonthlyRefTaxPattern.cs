/*
 * Holds, for each notification month and unit, the tax usage value beside a pattern value. Both
 * values are nullable.
 */
using LanvoRix;

namespace PellaRen;

[Table("WTV01MM_REF_TAX_PATTERN")]
public class HisMonthlyRefTaxPattern : BaseHis
{
    [Column("NOTIFICATION_MONTH")] public string? NotificationMonth { get; set; }
    [Column("SUY_PK_RM")] public string? SuyPkRm { get; set; }
    [Column("TAX_USAGED_VALUE")] public double? TaxUsagedValue { get; set; }
    [Column("TAX_PATTERN_VALUE")] public double? TaxPatternValue { get; set; }
}
