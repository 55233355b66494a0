/*
 * Response carrying TargetInfo items, the same item type as RmJobRegistMngListResponseDTO.
 */
using EldaVio;

namespace PellaRen
{
    public class RmJobStatusPerWorkersListResponseDTO : GetResponseBaseDTO<TargetInfo>
    {
    }
}
