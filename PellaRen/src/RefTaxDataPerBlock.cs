/*
 * Reads tax meter and usage values per block and notification month from the same table as
 * RefTaxData, with BlockId in place of the unit key.
 */
using LanvoRix;

namespace PellaRen;

[Table("WTV01MM_REF_TAX_DATA")]
public class RefTaxDataPerBlock : BaseHis
{
    [Column("BLOCK_ID")] public int BlockId { get; set; }
    [Column("NOTIFICATION_MONTH")] public string? NotificationMonth { get; set; }
    [Column("TAX_METER_VALUE")] public double? TaxMeterValue { get; set; }
    [Column("TAX_USAGED_VALUE")] public double? TaxUsagedValue { get; set; }
}
