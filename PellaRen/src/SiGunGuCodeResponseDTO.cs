/*
 * Response carrying SiGunGuCodeInfo items through GetResponseBaseDTO.
 */
using EldaVio;

namespace PellaRen
{
    public class SiGunGuCodeResponseDTO : GetResponseBaseDTO<SiGunGuCodeInfo>
    {

    }
}
