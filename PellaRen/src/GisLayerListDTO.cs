/*
 * An empty request and response pair; the response's item type is GisLayerMap.
 */
using LanvoRix;
using EldaVio;
using System.Text.Json.Serialization;

namespace PellaRen;

public class GisLayerListRequestDTO : GetRequestBaseDTO
{
}

public class GisLayerListResponseDTO : GetResponseBaseDTO<GisLayerMap?>
{
}
