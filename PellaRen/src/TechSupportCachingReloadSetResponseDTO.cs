/*
 * Set response typed with string for the caching reload request.
 */
using EldaVio;

namespace PellaRen
{
    public class TechSupportCachingReloadSetResponseDTO : SetResponseBaseDTO<string>
    {
    }
}
