/*
 * Response carrying LocGovCodeInfo items through GetResponseBaseDTO.
 */
using EldaVio;

namespace PellaRen
{
    public  class LogGovCodeResponseDTO : GetResponseBaseDTO<LocGovCodeInfo>
    {

    }
}
