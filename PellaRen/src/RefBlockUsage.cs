/*
 * Stores, per block and base date, the flow meter value and flow usage beside the suyongga count
 * and the suyongga usage.
 */
using LanvoRix;

namespace PellaRen;

[Table("WTV01DD_REF_BLOCK_USAGE")]
public class RefBlockUsage : BaseHis
{
    [Column("BLOCK_ID")] public int BlockId { get; set; }
    [Column("BASE_DT")] public string? BaseDt { get; set; }
    [Column("FLOW_METER_VALUE")] public double? FlowMeterValue { get; set; }
    [Column("FLOW_USAGED_VALUE")] public double? FlowUsagedValue { get; set; }
    /// <summary>
    /// SuyonggaCount is a plain int, while every value column here is nullable.
    /// </summary>
    [Column("SUYONGGA_COUNT")] public int SuyonggaCount { get; set; }
    [Column("SUYONGGA_USAGED_VALUE")] public double? SuyonggaUsagedValue { get; set; }
}
