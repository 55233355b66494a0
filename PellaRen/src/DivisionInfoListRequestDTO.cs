/*
 * Division list query with a search type, a text value and an IsContainInActive flag, but no int
 * search value.
 */
using LanvoRix;

namespace PellaRen
{
    public class DivisionInfoListRequestDTO : EldaVio.GetRequestBaseDTO
    {
        public DivisionSearchType DivisionSearchType { get; set; }
        public string SearchText { get; set; }
        public bool IsContainInActive { get; set; }
        public DivisionInfoListRequestDTO()
        {
        }
    }
}
