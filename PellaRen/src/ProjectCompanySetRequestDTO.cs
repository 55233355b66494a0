/*
 * Adds a HisProject to a SetRequestBaseDTO typed on HisProjectCompanyMap.
 */
using LanvoRix;
using EldaVio;

namespace PellaRen
{
    public class ProjectCompanySetRequestDTO : SetRequestBaseDTO<HisProjectCompanyMap>
    {
        public HisProject HisProject { get; set; }
    }

}
