/*
 * Response carrying HisProject items through GetResponseBaseDTO.
 */
using EldaVio;

namespace PellaRen
{
    public class HisProjectResponseDTO : GetResponseBaseDTO<HisProject>
    {

    }
}
