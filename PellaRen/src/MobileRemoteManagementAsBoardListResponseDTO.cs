/*
 * Response listing MobileAsBoard rows.
 */
using EldaVio;

namespace PellaRen
{
    public class MobileRemoteManagementAsBoardListResponseDTO : GetResponseBaseDTO<MobileAsBoard>
    {
    }
}
