/*
 * Response carrying MeterGuDefine items through GetResponseBaseDTO.
 */
using EldaVio;

namespace PellaRen
{
    public class MeterGuDefineResponseDTO : GetResponseBaseDTO<MeterGuDefine>
    {
    }
}
