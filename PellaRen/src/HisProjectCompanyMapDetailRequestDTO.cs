/*
 * Asks for one HisProjectCompanyMap by its ProjectCompanyMapId.
 */
using EldaVio;

namespace PellaRen
{
    public class HisProjectCompanyMapDetailRequestDTO : GetRequestBaseDTO
    {
        public int    ProjectCompanyMapId       { get; set; }
    }
}
