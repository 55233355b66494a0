/*
 * Set request carrying VideoGumchimData from PellaRen.Model.Rest.
 */
using EldaVio;
using PellaRen.Model.Rest;

namespace PellaRen
{
    public class VideoGumchimDataSetRequestDTO : SetRequestBaseDTO<VideoGumchimData>
    {

    }
}
