/*
 * Completion-image result carrying HisSuyonggaMaintenanceImgExtension rows.
 */
using EldaVio;

namespace PellaRen
{
    public class CompletionMngGetCompletionImgResponseDTO : GetResponseBaseDTO<HisSuyonggaMaintenanceImgExtension>
    {
    }
}
