/*
 * Detail-list result: TargetInfo rows through the base response, plus ten status lists that mirror
 * the request's filter lists.
 */
using EldaVio;
using System.Collections.Generic;
using System.Linq;

namespace PellaRen
{
    public class CompanyInstallStatusDetailResponseDTO : GetResponseBaseDTO<TargetInfo>
    {
        /// <summary>
        /// All lists default to empty sequences, so a response built without filling them still
        /// yields empty lists instead of null.
        /// </summary>
        public IEnumerable<FilterStatusInfo> ProjectStatusList { get; set; } = Enumerable.Empty<FilterStatusInfo>();
        public IEnumerable<FilterStatusInfo> CompanyStatusList { get; set; } = Enumerable.Empty<FilterStatusInfo>();
        public IEnumerable<FilterStatusInfo> JoJungStatusList { get; set; } = Enumerable.Empty<FilterStatusInfo>();
        public IEnumerable<FilterStatusInfo> MeterTypeStatusList { get; set; } = Enumerable.Empty<FilterStatusInfo>();
        public IEnumerable<FilterStatusInfo> ActiveStatusList { get; set; } = Enumerable.Empty<FilterStatusInfo>();
        /// <summary>
        /// Counterpart of the request's IspCommTypeStatusList; the names differ, so the two are not
        /// matched by name alone.
        /// </summary>
        public IEnumerable<FilterStatusInfo> CommTypeStatusList { get; set; } = Enumerable.Empty<FilterStatusInfo>();
        public IEnumerable<FilterStatusInfo> RmUnitUserStatusList { get; set; } = Enumerable.Empty<FilterStatusInfo>();
        public IEnumerable<FilterStatusInfo> RmUnitTypeStatusList { get; set; } = Enumerable.Empty<FilterStatusInfo>();
        public IEnumerable<FilterStatusInfo> InstallStatusList { get; set; } = Enumerable.Empty<FilterStatusInfo>();
        public IEnumerable<FilterStatusInfo> InstallHoldReasonStatusList { get; set; } = Enumerable.Empty<FilterStatusInfo>();
    }
}
