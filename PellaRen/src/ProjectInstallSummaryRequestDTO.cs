/*
 * Project-level install-summary query by ProjectId.
 */
using EldaVio;

namespace PellaRen
{
    public class ProjectInstallSummaryRequestDTO : GetRequestBaseDTO
    {
        public int ProjectId { get; set; }
    }
}
