/*
 * Coordinate search response whose items are GisTargetInfo records.
 */
using EldaVio;

namespace PellaRen
{
    public class MobileGisSuyonggaListByCoordResponseDTO : GetResponseBaseDTO<GisTargetInfo>
    {
    }
}
