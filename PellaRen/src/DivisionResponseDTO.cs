/*
 * Response carrying DivisionInfo items through GetResponseBaseDTO.
 */
using EldaVio;

namespace PellaRen
{
    public  class DivisionResponseDTO : GetResponseBaseDTO<DivisionInfo>
    {
    }
}
