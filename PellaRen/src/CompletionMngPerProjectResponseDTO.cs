/*
 * Per-project completion figures: RM counts and comm charges before and after, contract and
 * receive counts with their rates, an unnecessary-RM count, and two series.
 */
using System.Collections.Generic;
using System.Linq;

namespace PellaRen
{
    public class CompletionMngPerProjectResponseDTO
    {
        public int ProjectBeforeRmCount { get; set; }
        public int ProjectBeforeRmCommCharge { get; set; }
        public int ProjectAfterRmCount { get; set; }
        public int ProjectAfterRmCommCharge { get; set; }
        public int ContractCnt { get; set; }
        public int TargetRcvCnt { get; set; }
        /// <summary>
        /// Rates are doubles stored beside the integer counts; nothing here computes them from
        /// those counts.
        /// </summary>
        public double TargetRcvRate { get; set; }
        public int FinalRcvCnt { get; set; }
        public double FinalRcvRate { get; set; }
        public int UnnecessaryRmCount { get; set; }
        /// <summary>
        /// Both series default to empty sequences rather than null.
        /// </summary>
        public IEnumerable<CommChargeChangesSeries> CommChargeChangeStatusSeries { get; set; } = Enumerable.Empty<CommChargeChangesSeries>();
        public IEnumerable<CommStatusSeries> CommStatusSeries { get; set; } = Enumerable.Empty<CommStatusSeries>();
    }
}
