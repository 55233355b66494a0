/*
 * List response of WorkBoardExtension items that also returns the four Ready and Ing status lists
 * named like the request's.
 */
using System.Collections.Generic;
using System.Linq;
using EldaVio;

namespace PellaRen
{
    public class WorkBoardListResponseDTO : GetResponseBaseDTO<WorkBoardExtension>
    {
        /// <summary>
        /// All four lists default to empty sequences, so they are not null on a new instance.
        /// </summary>
        public IEnumerable<FilterStatusInfo> ReadyWorkItemStatusList { get; set; } = Enumerable.Empty<FilterStatusInfo>();
        public IEnumerable<FilterStatusInfo> ReadyCompanyStatusList { get; set; } = Enumerable.Empty<FilterStatusInfo>();
        public IEnumerable<FilterStatusInfo> IngWorkItemStatusList { get; set; } = Enumerable.Empty<FilterStatusInfo>();
        public IEnumerable<FilterStatusInfo> IngCompanyStatusList { get; set; } = Enumerable.Empty<FilterStatusInfo>();
    }
}
