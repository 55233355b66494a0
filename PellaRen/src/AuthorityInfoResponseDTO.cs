/*
 * Returns one AuthorityInfo with separate PC and mobile MenuTemplateMap lists. Both lists start
 * empty, so a fresh instance never carries null lists.
 */
using System.Collections.Generic;

namespace PellaRen
{
    public class AuthorityInfoResponseDTO
    {
        public AuthorityInfo AuthorityInfo { get; set; }
        public List<MenuTemplateMap> PcMenuTemplateMapList { get; set; } = new List<MenuTemplateMap>();
        public List<MenuTemplateMap> MobileMenuTemplateMapList { get; set; } = new List<MenuTemplateMap>();
        public AuthorityInfoResponseDTO()
        {
        }
    }
}
