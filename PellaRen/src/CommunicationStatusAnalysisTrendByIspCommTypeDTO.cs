/*
 * Has the same shape as the company trend query, but returns CommunicationTrendByIspCommType items
 * for a TrendType, a DateTime span and three rate filters.
 */
using LanvoRix;
using EldaVio;

namespace PellaRen;
public class CommunicationStatusAnalysisTrendByIspCommTypeRequestDTO : GetRequestBaseDTO
{
    public TrendType TrendType { get; set; }
    public DateTime FromDateTime { get; set; }
    public DateTime ToDateTime { get; set; }

    /// <summary>
    /// Flags default to false, thresholds default to 0, and each comparison defaults to 초과.
    /// </summary>
    public bool IsUseFilterRcvRate { get; set; } = false;
    public double FilterRcvRate { get; set; }
    public OverUnderType FilterRcvOverUnderType { get; set; } = OverUnderType.초과;

    public bool IsUseFilterGumchimRate { get; set; } = false;
    public double FilterGumchimRate { get; set; }
    public OverUnderType FilterGumchimOverUnderType { get; set; } = OverUnderType.초과;

    public bool IsUseFilterCommRate { get; set; } = false;
    public double FilterCommRate { get; set; }
    public OverUnderType FilterCommOverUnderType { get; set; } = OverUnderType.초과;
}

public class CommunicationStatusAnalysisTrendByIspCommTypeResponseDTO : GetResponseBaseDTO<CommunicationTrendByIspCommType?>
{
    /// <summary>
    /// The response's TrendType is a separate value from the request's.
    /// </summary>
    public TrendType TrendType { get; set; }
}
