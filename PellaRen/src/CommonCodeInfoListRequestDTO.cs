/*
 * Common code list query with a search type plus int and text search values; SearchInt defaults to
 * 0.
 */
using LanvoRix;

namespace PellaRen
{
    public class CommonCodeInfoListRequestDTO : EldaVio.GetRequestBaseDTO
    {
        public CommonCodeSearchType CommonCodeSearchType { get; set; }
        public int SearchInt { get; set; }
        public string SearchText { get; set; }
        public CommonCodeInfoListRequestDTO()
        {
        }
    }
}
