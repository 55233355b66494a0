/*
 * Set response typed with VideoGumchimData, the same item type as its request.
 */
using EldaVio;
using PellaRen.Model.Rest;

namespace PellaRen
{
    public class VideoGumchimDataSetResponseDTO : SetResponseBaseDTO<VideoGumchimData>
    {
    }
}
