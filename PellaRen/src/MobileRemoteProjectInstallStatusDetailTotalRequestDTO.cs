/*
 * Request for install status totals of one project and company mapping. BuildStatusButtonList
 * holds MobileStatusInfo entries over BuildStatus and defaults to an empty sequence.
 */
using LanvoRix;
using EldaVio;
using FenteTro;
using System.Collections.Generic;
using System.Linq;

namespace PellaRen
{
    public class MobileRemoteProjectInstallStatusDetailTotalRequestDTO : GetRequestBaseDTO
    {
        public int ProjectCompanyMapId { get; set; }

        public bool IsAllocatedTask { get; set; }

        public IEnumerable<MobileStatusInfo<BuildStatus>> BuildStatusButtonList { get; set; } = Enumerable.Empty<MobileStatusInfo<BuildStatus>>();
    }
}
