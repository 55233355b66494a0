/*
 * Search request for install status details of one project and company mapping, filtered by a
 * single BuildStatus. MobileSearchFilter starts as a new instance.
 */
using LanvoRix;
using EldaVio;
using FenteTro;

namespace PellaRen
{
    public class MobileRemoteProjectInstallStatusDetailSearchRequestDTO : GetRequestBaseDTO
    {
        public int ProjectCompanyMapId { get; set; }

        public bool IsAllocatedTask { get; set; }

        public BuildStatus BuildStatus { get; set; }

        public MobileSearchFilter MobileSearchFilter { get; set; } = new MobileSearchFilter();

    }
}
