/*
 * Response for an install change cancel, typed over string.
 */
using EldaVio;

namespace PellaRen
{
    public class MobileRemoteManagementInstallChangeCancelSetResponseDTO : SetResponseBaseDTO<string>
    {
    }
}
