/*
 * Response for the install status search, listing InstallStatusDetail rows.
 */
using LanvoRix;
using EldaVio;
using FenteTro;

namespace PellaRen
{
    public class MobileRemoteProjectInstallStatusDetailSearchResponseDTO : GetResponseBaseDTO<InstallStatusDetail>
    {
    }
}
