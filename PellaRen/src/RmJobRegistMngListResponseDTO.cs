/*
 * Response carrying TargetInfo items through GetResponseBaseDTO.
 */
using EldaVio;

namespace PellaRen
{
    public class RmJobRegistMngListResponseDTO : GetResponseBaseDTO<TargetInfo>
    {
    }
}
