/*
 * Lists the HisProjectCompanyMap entries that belong to one ProjectId.
 */
using EldaVio;

namespace PellaRen
{
    public class HisProjectCompanyMapListRequestDTO : GetRequestBaseDTO
    {
        public int ProjectId { get; set; }
    }
}
