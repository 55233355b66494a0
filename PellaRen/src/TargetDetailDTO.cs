/*
 * Requests one SuyPkMain's detail; the response holds a single TargetInfo that defaults to null.
 */
using LanvoRix;
using EldaVio;

namespace PellaRen
{
    public class TargetDetailRequestDTO : GetRequestBaseDTO
    {
        public string? SuyPkMain { get; set; } = null;
    }

    public class TargetDetailResponseDTO
    {
        public TargetInfo? TargetInfo { get; set; } = null;
    }

}
