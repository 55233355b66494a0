/*
 * Company list query that adds a search type, int and text search values, and an IsContainInActive
 * flag defaulting to false.
 */
using LanvoRix;

namespace PellaRen
{
    public class CompanyInfoListRequestDTO : EldaVio.GetRequestBaseDTO
    {
        public CompanySearchType CompanySearchType { get; set; }
        public int SearchInt { get; set; }
        public string SearchText { get; set; }
        public bool IsContainInActive { get; set; }
        public CompanyInfoListRequestDTO()
        {
        }
    }
}
