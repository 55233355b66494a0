/*
 * Saves one AuthorityInfo through the EldaVio single-item set base, together with PC and mobile
 * MenuTemplateMap lists that start empty rather than null.
 */
using EldaVio;
using System.Collections.Generic;

namespace PellaRen
{
    public class AuthorityInfoSetRequestDTO : SetRequestSingleBaseDto<AuthorityInfo>
    {
        public List<MenuTemplateMap> PcMenuTemplateMapList { get; set; } = new List<MenuTemplateMap>();
        public List<MenuTemplateMap> MobileMenuTemplateMapList { get; set; } = new List<MenuTemplateMap>();
        public AuthorityInfoSetRequestDTO()
        {
        }
    }
}
