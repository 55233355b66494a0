/*
 * Per-worker status rows, plus public and private job status lists and a list of AuthorityInfo.
 */
using System.Collections.Generic;
using System.Linq;
using EldaVio;
using LanvoRix;

namespace PellaRen
{
    public class MeterJobWorkersRegistStatusResponseDTO: GetResponseBaseDTO<MeterJobWorkerStatusInfo>
    {
        /// <summary>
        /// The public and private lists start as empty sequences rather than null.
        /// </summary>
        public IEnumerable<MeterJobMngTypeStatusInfo> PublicMeterJobStatusList { get; set; } = Enumerable.Empty<MeterJobMngTypeStatusInfo>();
        public IEnumerable<MeterJobMngTypeStatusInfo> PrivateMeterJobStatusList { get; set; } = Enumerable.Empty<MeterJobMngTypeStatusInfo>();
        /// <summary>
        /// Also starts empty, so no authority entries are present unless assigned.
        /// </summary>
        public IEnumerable<AuthorityInfo> AuthorityInfoList { get; set; } = Enumerable.Empty<AuthorityInfo>();

    }
}
