/*
 * Export-possible query: the half-year lookup's three keys plus a chosen HalfYear value.
 */
using EldaVio;

namespace PellaRen
{
    public class MeterUnitExportPossibleRequestDTO : GetRequestBaseDTO
    {
        public int ModelId { get; set; }
        public string MeterType { get; set; }
        public int MeterGuNo { get; set; }
        public int HalfYear { get; set; }
    }
}
