/*
 * Response carrying SuyonggaInfo items through GetResponseBaseDTO.
 */
using EldaVio;

namespace PellaRen
{
    public  class SuyonggaListResponseDTO : GetResponseBaseDTO<SuyonggaInfo>
    {
    }
}
