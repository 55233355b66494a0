/*
 * List request for install changes between FromDateTime and ToDateTime. It is filtered by
 * division, task status and IsMyRequest, and sorted by InstallChangeOrderType.
 */
using LanvoRix;
using EldaVio;

namespace PellaRen
{
    public class MobileRemoteManagementInstallChangeListRequestDTO : GetRequestBaseDTO
    {
        public bool IsMyRequest { get; set; }

        public int DivisionId { get; set; }

        public DateTime FromDateTime { get; set; }

        public DateTime ToDateTime { get; set; }

        public ReqTaskStatus TaskStatus { get; set; }

        public InstallChangeOrderType InstallChangeOrderType { get; set; }

        public MobileSearchFilter MobileSearchFilter { get; set; } = new MobileSearchFilter();
    }
}
