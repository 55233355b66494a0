/*
 * Three counts, registered, exported and export-possible, with no generic response base.
 */
using EldaVio;

namespace PellaRen
{
    public class MeterUnitExportPossibleResponseDTO
    {
        public int TotalRegistCnt { get; set; }
        public int TotalExportCnt { get; set; }
        public int ExportPossibleCnt { get; set; }
    }
}
