/*
 * Query for a company's install-status detail list: project and mapping ids, an install filter, a
 * priority-first flag and ten status filter lists. Every list starts empty, so a list the caller
 * never touches reads as zero elements.
 */
using LanvoRix;
using EldaVio;
using System.Collections.Generic;
using System.Linq;

namespace PellaRen
{
    public class CompanyInstallStatusDetailRequestDTO : GetRequestBaseDTO
    {
        public int ProjectId { get; set; }
        public int ProjectCompanyMapId { get; set; }
        public FilterRmInstallInfo FilterRmInstallInfo { get; set; }
        /// <summary>
        /// A plain flag that is false when unset.
        /// </summary>
        public bool IsPriorityWorkFirst { get; set; }
        /// <summary>
        /// Each status list defaults to an empty sequence; a caller can still assign null, which
        /// this class does not guard against.
        /// </summary>
        public IEnumerable<FilterStatusInfo> ProjectStatusList { get; set; } = Enumerable.Empty<FilterStatusInfo>();
        public IEnumerable<FilterStatusInfo> CompanyStatusList { get; set; } = Enumerable.Empty<FilterStatusInfo>();
        public IEnumerable<FilterStatusInfo> JoJungStatusList { get; set; } = Enumerable.Empty<FilterStatusInfo>();
        public IEnumerable<FilterStatusInfo> MeterTypeStatusList { get; set; } = Enumerable.Empty<FilterStatusInfo>();
        public IEnumerable<FilterStatusInfo> ActiveStatusList { get; set; } = Enumerable.Empty<FilterStatusInfo>();
        /// <summary>
        /// This request names it IspCommTypeStatusList while the matching response list is
        /// CommTypeStatusList, so code that copies between the two must map this one by hand rather
        /// than by name.
        /// </summary>
        public IEnumerable<FilterStatusInfo> IspCommTypeStatusList { get; set; } = Enumerable.Empty<FilterStatusInfo>();
        public IEnumerable<FilterStatusInfo> RmUnitUserStatusList { get; set; } = Enumerable.Empty<FilterStatusInfo>();
        public IEnumerable<FilterStatusInfo> RmUnitTypeStatusList { get; set; } = Enumerable.Empty<FilterStatusInfo>();
        public IEnumerable<FilterStatusInfo> InstallStatusList { get; set; } = Enumerable.Empty<FilterStatusInfo>();
        public IEnumerable<FilterStatusInfo> InstallHoldReasonStatusList { get; set; } = Enumerable.Empty<FilterStatusInfo>();
    }
}
