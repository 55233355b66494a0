/*
 * Worker copy request within a project and company map. It carries a MeterWorkerMngType, a
 * TargetMngTypeBetweenWorkers value, the source worker type and id, and a target worker type.
 */
using LanvoRix;
using EldaVio;

namespace PellaRen
{
    public class MeterJobWorkerCopySetRequestDTO: SetRequestBaseDTO<int>
    {
        public MeterWorkerMngType MeterWorkerMngType { get; set; }
        public int ProjectId { get; set; }
        public int ProjectCompanyMapId { get; set; }

        public TargetMngTypeBetweenWorkers TargetMngTypeBetweenWorkers { get; set; }        
        
        public MeterWorkerType OriMeterWorkerType { get; set; }
        public int OriMeterWorkerId { get; set; }

        public MeterWorkerType TgtMeterWorkerType { get; set; }

    }
}
