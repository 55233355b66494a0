/*
 * Requests a communication status detail for one SuyPkMain over a DateTime span, with three
 * optional rate filters, and returns CommunicationStatusAnalysisBySuyonggaDetail items.
 */
using LanvoRix;
using EldaVio;
using System;

namespace PellaRen;
    public class CommunicationStatusAnalysisBySuyonggaDetailRequestDTO : GetRequestBaseDTO
    {
        public DateTime FromDateTime { get; set; }
        public DateTime ToDateTime { get; set; }
        public string? SuyPkMain { get; set; } = null;

        /// <summary>
        /// Each rate filter is a triple: a flag that defaults to false, a double threshold that
        /// defaults to 0, and an OverUnderType that defaults to 초과.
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

    public class CommunicationStatusAnalysisBySuyonggaDetailResponseDTO : GetResponseBaseDTO<CommunicationStatusAnalysisBySuyonggaDetail?>
    {
    }
