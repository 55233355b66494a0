/*
 * Request to register workers for one project and company map. It carries the worker type, work
 * division and reason codes, meter type, a reason text and the worker ids.
 */
using System.Collections.Generic;
using System.Linq;
using EldaVio;
using LanvoRix;

namespace PellaRen
{
    public class MeterJobRegistWorkersSetRequestDTO: SetRequestBaseDTO<string>
    {
        public int ProjectId { get; set; }
        public int ProjectCompanyMapId { get; set; }
        public MeterWorkerType WorkerType { get; set; }
        public string WorkDivisionCode { get; set; }
        public string WorkReasonCode { get; set; }
        public string MeterType { get; set; }        
        public string ReqReason { get; set; }
        /// <summary>
        /// Starts as an empty sequence rather than null.
        /// </summary>
        public IEnumerable<int> WorkerIdList { get; set; } = Enumerable.Empty<int>();
    }
}
