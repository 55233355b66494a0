/*
 * Per-company status rows, with one per-project summary alongside them.
 */
using EldaVio;
using LanvoRix;

namespace PellaRen
{
    public class MeterJobRegistMngStatusResponseDTO: GetResponseBaseDTO<MeterJobStatusInfoPerCompany>
    {
        public MeterJobStatusInfoPerProject MeterJobStatusInfoPerProject { get; set; }
    }
}
