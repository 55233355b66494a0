/*
 * Per-project meter job status rows, plus total, target and non-target meter counts.
 */
using EldaVio;

namespace PellaRen
{
    public class MeterJobOverviewResponseDTO: GetResponseBaseDTO<ProjectStatusForMeterJob>
    {
        public int TotalMeterCnt { get; set; }
        public int TargetMeterCnt { get; set; }
        public int NoneTargetMeterCnt { get; set; }
    }
}
