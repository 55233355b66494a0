/*
 * Requests completion images for a set of maintenance keys; the key list defaults to empty rather
 * than null.
 */
using EldaVio;
using System.Collections.Generic;
using System.Linq;

namespace PellaRen
{
    public class CompletionMngGetCompletionImgRequestDTO : GetRequestBaseDTO
    {
        public IEnumerable<string> MaintenanceKeyList { get; set; } = Enumerable.Empty<string>();
    }
}
