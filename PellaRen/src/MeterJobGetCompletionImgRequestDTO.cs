/*
 * Request for completion images by a list of maintenance keys, empty by default, plus an
 * ImgOutKind value.
 */
using LanvoRix;
using EldaVio;
using System.Collections.Generic;
using System.Linq;

namespace PellaRen
{
    public class MeterJobGetCompletionImgRequestDTO: GetRequestBaseDTO
    {
        public IEnumerable<string> MaintenanceKeyList { get; set; } = Enumerable.Empty<string>();
        public ImgOutKind ImgOutKind { get; set; }
    }
}
