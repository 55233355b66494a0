/*
 * RmUnit list response whose items are RmUnitSearchResult records.
 */
using EldaVio;

namespace PellaRen
{
    public class MobileRmUnitInfoListResponseDTO : GetResponseBaseDTO<RmUnitSearchResult>
    {

    }
}
