/*
 * Response for the per-Suyongga AS update, typed over string.
 */
using EldaVio;

namespace PellaRen
{
    public class MobileRemoteManagementAsBoardPerSuyonggaSetResponseDTO : SetResponseSingleBaseDto<string>
    {
    }
}
