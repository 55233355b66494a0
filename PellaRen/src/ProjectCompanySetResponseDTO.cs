/*
 * A SetResponseBaseDTO typed on HisProjectCompanyMap, with no members of its own.
 */
using LanvoRix;
using EldaVio;

namespace PellaRen
{
    public class ProjectCompanySetResponseDTO : SetResponseBaseDTO<HisProjectCompanyMap>
    {

    }

}
