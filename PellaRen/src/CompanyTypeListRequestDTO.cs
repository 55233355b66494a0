/*
 * Company type list query carrying a search type with int and text search values; the text is null
 * by default.
 */
using LanvoRix;

namespace PellaRen
{
    public class CompanyTypeListRequestDTO : EldaVio.GetRequestBaseDTO
    {
        public CompanyTypeSearchType CompanyTypeSearchType { get; set; }
        public int SearchInt { get; set; }
        public string SearchText { get; set; }
        public CompanyTypeListRequestDTO()
        {
        }
    }
}
