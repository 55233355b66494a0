/*
 * Carries one CachingDataType and, unlike most set requests here, has no base class.
 */
using LanvoRix;
using EldaVio;

namespace PellaRen
{
    public class TechSupportCachingReloadSetRequestDTO
    {
        public CachingDataType CachingDataType     { get; set; }
    }
}
