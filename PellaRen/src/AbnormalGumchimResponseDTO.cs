/*
 * Carries the result of an AbnormalGumchimData query. The rows come through
 * GetResponseBaseDTO<AbnormalGumchimData>, and beside them sit seven FilterStatusInfo lists whose
 * names match the seven status lists on AbnormalGumchimRequestDTO.
 */
using EldaVio;
using System.Collections.Generic;
using System.Linq;

namespace PellaRen
{
    public class AbnormalGumchimResponseDTO : GetResponseBaseDTO<AbnormalGumchimData>
    {
        /// <summary>
        /// Each of these lists starts as an empty sequence, so a caller that never assigns one
        /// reads zero items rather than null.
        /// </summary>
        public IEnumerable<FilterStatusInfo> MeterTypeStatusList { get; set; } = Enumerable.Empty<FilterStatusInfo>();
        public IEnumerable<FilterStatusInfo> MeterInformationErrorStatusList { get; set; } = Enumerable.Empty<FilterStatusInfo>();
        public IEnumerable<FilterStatusInfo> RmUnitAbnormalStatusList { get; set; } = Enumerable.Empty<FilterStatusInfo>();
        public IEnumerable<FilterStatusInfo> RmUnitInformationErrorStatusList { get; set; } = Enumerable.Empty<FilterStatusInfo>();
        public IEnumerable<FilterStatusInfo> AbnormalStatusListByWaterLeak { get; set; } = Enumerable.Empty<FilterStatusInfo>();
        public IEnumerable<FilterStatusInfo> AbnormalStatusListByAmountUsed { get; set; } = Enumerable.Empty<FilterStatusInfo>();
        public IEnumerable<FilterStatusInfo> CommStatusList { get; set; } = Enumerable.Empty<FilterStatusInfo>();
    }
}
