/*
 * Response carrying ModelInfo items through GetResponseBaseDTO.
 */
using EldaVio;

namespace PellaRen
{
    public class ModelResponseDTO : GetResponseBaseDTO<ModelInfo>
    {
    }
}
