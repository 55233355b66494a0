/*
 * An empty request and response pair; the response is parameterized with GisAttIfMap.
 */
using LanvoRix;
using EldaVio;

namespace PellaRen;
public class GisLayerAttitudeListRequestDTO : GetRequestBaseDTO
{
}

public class GisLayerAttitudeListResponseDTO : GetResponseBaseDTO<GisAttIfMap?>
{
}
