/*
 * A plain class with no base type that holds counts, percentages, costs and charge figures as
 * numbers, along with six series or per-group lists and a rule-guide string.
 */
using EldaVio;
using System.Collections.Generic;

namespace PellaRen
{
    public class ProjectProgressStatusOverviewResponseDTO
    {
        /// <summary>
        /// The numeric fields default to 0 when unset, so a zero can mean either a real zero or a
        /// value that was never filled.
        /// </summary>
        public int TotalSuyCnt { get; set; }

        public int TargetSuyCnt { get; set; }

        public double TargetSuyPer { get; set; }

        public int NoneTargetSuyCnt { get; set; }

        public double NoneTargetSuyPer { get; set; }

        public int ExecutionCost { get; set; }

        public int EstimatedCost { get; set; }

        public string ActiveSuyCountRuleGuide { get; set; }

        /// <summary>
        /// None of the six lists has an initializer, so each is null until assigned and callers
        /// must check before enumerating.
        /// </summary>
        public IEnumerable<CommStatusSeries> CommStatusSeries { get; set; }

        public double CommChargeDiffRate { get; set; }

        public int CommChargeDiffValue { get; set; }

        public int CommChargeValue { get; set; }

        public IEnumerable<CommChargeInfoPerIspCommType> CommChargeInfoPerIspCommTypeList { get; set; }

        public IEnumerable<StatusInfoPerCompany> StatusInfoPerCompanyList { get; set; }

        public IEnumerable<StatusInfoPerProtocol> StatusInfoPerProtocolList { get; set; }

        public IEnumerable<StatusInfoPerProject> StatusInfoPerProjectList { get; set; }

        public IEnumerable<StatusInfoPerIspCommType> StatusInfoPerIspCommTypeList { get; set; }

    }
}
