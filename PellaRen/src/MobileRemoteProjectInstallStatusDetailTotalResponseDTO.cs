/*
 * Response with InstallStatusDetail rows and a BuildStatusButtonList of the same type as the
 * request's, empty by default.
 */
using LanvoRix;
using EldaVio;
using FenteTro;
using System.Collections.Generic;
using System.Linq;

namespace PellaRen
{
    public class MobileRemoteProjectInstallStatusDetailTotalResponseDTO : GetResponseBaseDTO<InstallStatusDetail>
    {
        public IEnumerable<MobileStatusInfo<BuildStatus>> BuildStatusButtonList { get; set; } = Enumerable.Empty<MobileStatusInfo<BuildStatus>>();
    }
}
