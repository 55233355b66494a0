/*
 * Stores one monthly tax record per unit: notification month, gumchim date, tax meter value, tax
 * usage and a JojungCd code. Every value here may be null.
 */
using LanvoRix;

namespace PellaRen;

[Table("WTV01MM_REF_TAX_DATA")]
public class RefTaxData : BaseHis
{
    [Column("SUY_PK_RM")] public string? SuyPkRm { get; set; }
    [Column("NOTIFICATION_MONTH")] public string? NotificationMonth { get; set; }
    [Column("GUMCHIM_DT")] public string? GumchimDt { get; set; }
    [Column("TAX_METER_VALUE")] public double? TaxMeterValue { get; set; }
    [Column("TAX_USAGED_VALUE")] public double? TaxUsagedValue { get; set; }
    [Column("JOJUNGCD")] public string? JojungCd { get; set; }
}
