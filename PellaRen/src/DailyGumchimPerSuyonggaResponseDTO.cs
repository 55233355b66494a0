/*
 * Per-Suyongga daily response that adds a nullable pattern-judgement threshold to its
 * DailyGumchimDataPerSuyongga records.
 */
using EldaVio;

namespace PellaRen
{
    public class DailyGumchimPerSuyonggaResponseDTO : GetResponseBaseDTO<DailyGumchimDataPerSuyongga>
    {
        /// <summary>
        /// パターン判定の閾値
        /// </summary>
        public double? PatternEffectiveRange { get; set; }
    }
}
