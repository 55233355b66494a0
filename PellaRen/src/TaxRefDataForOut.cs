/*
 * Row extending BaseHis whose properties have no Column attributes. It holds SuyNo, a name,
 * address and phone strings, meter and used values, a tax status with a memo, and a GumchimKind.
 */
using LanvoRix;

namespace PellaRen;

public class TaxRefDataForOut : BaseHis
{
    public string? SuyNo { get; set; }
    public string? GumchimIl { get; set; }
    public string? SuyName { get; set; }
    public string? SuyAddr { get; set; }
    public double? MeterValue { get; set; }
    public double? UsedValue { get; set; }
    public string? TaxDataApplyNote { get; set; }
    public string? MeterLocation { get; set; }
    public string? SuyTelNo { get; set; }
    public TaxStatus TaxStatus { get; set; }
    public string? TaxStatusMemo { get; set; }
    public GumchimKind GumchimKind { get; set; }
}
