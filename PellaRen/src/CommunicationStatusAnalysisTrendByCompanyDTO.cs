/*
 * Requests a communication trend grouped by company for a TrendType and DateTime span, with three
 * optional rate filters, and returns CommunicationTrendByCompany items.
 */
using LanvoRix;
using EldaVio;
using System;

namespace PellaRen;
    public class CommunicationStatusAnalysisTrendByCompanyRequestDTO : GetRequestBaseDTO
    {
        public TrendType TrendType { get; set; }
        public DateTime FromDateTime { get; set; }
        public DateTime ToDateTime { get; set; }

        /// <summary>
        /// Each rate filter pairs a flag defaulting to false and a double threshold with an
        /// OverUnderType defaulting to 초과.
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

    public class CommunicationStatusAnalysisTrendByCompanyResponseDTO : GetResponseBaseDTO<CommunicationTrendByCompany?>
    {
        /// <summary>
        /// The response carries its own TrendType property, separate from the request's.
        /// </summary>
        public TrendType TrendType { get; set; }
    }
