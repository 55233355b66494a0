/*
 * Response for the around-a-point install status query, listing InstallStatusDetail rows.
 */
using LanvoRix;
using EldaVio;

namespace PellaRen
{
    public class MobileRemoteProjectInstallStatusDetailAroundResponseDTO : GetResponseBaseDTO<InstallStatusDetail>
    {

    }
}
