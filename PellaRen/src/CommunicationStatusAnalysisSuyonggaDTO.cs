/*
 * Requests communication status per SuyPkMain over a DateTime span and returns
 * CommunicationStatusAnalysisBySuyongga items. Targets are picked by TargetFilterType with ids,
 * four optional info filters and three rate filters.
 */
using LanvoRix;
using EldaVio;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PellaRen;
    public class CommunicationStatusAnalysisSuyonggaRequestDTO : GetRequestBaseDTO
    {
        public DateTime FromDateTime { get; set; }
        public DateTime ToDateTime { get; set; }
        public TargetFilterType TargetFilterType { get; set; }
        /// <summary>
        /// TargetIdList starts empty rather than null.
        /// </summary>
        public IEnumerable<int> TargetIdList { get; set; } = Enumerable.Empty<int>();
        /// <summary>
        /// The four info filters are nullable with no default, so each is null unless the caller
        /// sets it.
        /// </summary>
        public FilterSuyonggaInfo? FilterSuyonggaInfo { get; set; }
        public FilterMeterUnitInfo? FilterMeterUnitInfo { get; set; }
        public FilterRmUnitInfo? FilterRmUnitInfo { get; set; }
        public FilterSectionInfo? FilterSectionInfo { get; set; }

        /// <summary>
        /// Each rate filter is a flag defaulting to false, a double threshold defaulting to 0, and
        /// an OverUnderType defaulting to 초과.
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

    public class CommunicationStatusAnalysisSuyonggaResponseDTO : GetResponseBaseDTO<CommunicationStatusAnalysisBySuyongga?>
    {

    }
