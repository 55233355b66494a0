/*
 * Request for per-project, per-company communication trend graphs, with three optional rate
 * filters on receive, Gumchim and communication rates.
 */
using LanvoRix;
using EldaVio;

namespace PellaRen
{
    public class CommunicationStatusAnalysisTrendByProjectCompanyGraphRequestDTO : GetRequestBaseDTO
    {
        public int ProjectId { get; set; }

        public int CompanyId { get; set; }

        /// <summary>
        /// Each filter is a trio of an IsUse flag, a double rate and an OverUnderType. An
        /// unassigned filter reads IsUse false and rate 0.
        /// </summary>
        public bool IsUseFilterRcvRate { get; set; }
        public double FilterRcvRate { get; set; }
        public OverUnderType FilterRcvOverUnderType { get; set; }

        public bool IsUseFilterGumchimRate { get; set; }
        public double FilterGumchimRate { get; set; }
        public OverUnderType FilterGumchimOverUnderType { get; set; }

        public bool IsUseFilterCommRate { get; set; }
        public double FilterCommRate { get; set; }
        public OverUnderType FilterCommOverUnderType { get; set; }
    }
}
