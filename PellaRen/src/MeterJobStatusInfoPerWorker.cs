/*
 * Pairs a worker with per-type meter job counts; the list defaults to an empty sequence.
 */
using EldaVio;
using System.Collections.Generic;
using System.Linq;

namespace PellaRen
{
    public class MeterJobStatusInfoPerWorker
    {
        public UserInfo Worker { get; set; }
        public IEnumerable<MeterJobMngTypeStatusInfo> MeterJobStatusList { get; set; } = Enumerable.Empty<MeterJobMngTypeStatusInfo>();
    }
}
