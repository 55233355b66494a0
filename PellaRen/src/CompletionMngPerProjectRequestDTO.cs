/*
 * Per-project completion query scoped by project and company mapping ids.
 */
using EldaVio;

namespace PellaRen
{
    public class CompletionMngPerProjectRequestDTO : GetRequestBaseDTO
    {
        public int ProjectId { get; set; }
        public int ProjectCompanyMapId { get; set; }
    }
}
