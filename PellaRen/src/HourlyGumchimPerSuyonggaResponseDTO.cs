/*
 * Hourly per-Suyongga response that adds a nullable pattern-judgement threshold to its
 * HourlyGumchimDataPerSuyongga records.
 */
using EldaVio;

namespace PellaRen
{
    public class HourlyGumchimPerSuyonggaResponseDTO : GetResponseBaseDTO<HourlyGumchimDataPerSuyongga>
    {
        /// <summary>
        /// パターン判定の閾値
        /// </summary>
        public double? PatternEffectiveRange { get; set; }
    }
}
