/*
 * RmUnit list query; SearchFilter has no default, so it stays null until set.
 */
using LanvoRix;
using EldaVio;

namespace PellaRen
{
    public class MobileRmUnitInfoListRequestDTO : GetRequestBaseDTO
    {
        public MobileSearchFilter SearchFilter { get; set; } 
    }
}
