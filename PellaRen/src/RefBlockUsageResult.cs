/*
 * Extends RefBlockUsage with block details, period bounds, a division id and a previous usage
 * value. It also computes two percentages from the inherited columns and its own counts.
 */
using LanvoRix;

namespace PellaRen;

[Table("WTV01DD_REF_BLOCK_USAGE")]
public class RefBlockUsageResult : RefBlockUsage
{
    public string? BlockName { get; set; }
    public int     AllSuyonggaCount { get; set; }
    public int     RemoteSuccessCount { get; set; }
    public string? PeriodFromDt { get; set; }
    public string? PeriodToDt { get; set; }
    /// <summary>
    /// Uses the same rule as RefBlockUsageDetail.UsagedPer, applied here to the inherited mapped
    /// columns.
    /// </summary>
    public double? UsagedPer { get {
            if (FlowUsagedValue == null || SuyonggaUsagedValue == null)
                return null;
            
            if (FlowUsagedValue == 0 || SuyonggaUsagedValue == 0) return 0;
            return (double)SuyonggaUsagedValue! / (double)FlowUsagedValue! * 100;
        }
    }

    public int DivisionId { get; set; } = 0;
    /// <summary>
    /// Returns 0 when AllSuyonggaCount is zero, which avoids division by zero. Otherwise it gives
    /// SuyonggaCount as a percent of it: 30 of 120 gives 25.
    /// </summary>
    public double? AMRCustomerPer => AllSuyonggaCount == 0 
        ? 0
        : SuyonggaCount == 0
            ? 0
            : SuyonggaCount / (double)AllSuyonggaCount * 100;

    public string? BlockCode { get; set; }
    public BlockInfo? BlockInfo { get; set; }

    public double? BeforeUsagedValue { get; set; }
}
