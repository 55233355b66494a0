/*
 * Pairs a project with its per-type meter job counts; the list starts empty, not null.
 */
using EldaVio;
using System.Collections.Generic;
using System.Linq;

namespace PellaRen
{
    public class MeterJobStatusInfoPerProject
    {
        public HisProject HisProject { get; set; }
        public IEnumerable<MeterJobMngTypeStatusInfo> MeterJobStatusList { get; set; } = Enumerable.Empty<MeterJobMngTypeStatusInfo>();
    }
}
