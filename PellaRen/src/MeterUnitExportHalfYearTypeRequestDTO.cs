/*
 * Selects a model, meter type and MeterGuNo to look up export half-year types.
 */
using EldaVio;

namespace PellaRen
{
    public class MeterUnitExportHalfYearTypeRequestDTO : GetRequestBaseDTO
    {
        public int ModelId { get; set; }
        public string MeterType { get; set; }
        public int MeterGuNo { get; set; }
    }
}
