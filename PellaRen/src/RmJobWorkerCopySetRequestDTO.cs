/*
 * Set request between workers. The origin is given by OriRmWorkerType plus OriRmWorkerId, while
 * the target is given only by TgtRmWorkerType with no target id, all within one project and
 * project-company map.
 */
using LanvoRix;
using EldaVio;

namespace PellaRen
{
    public class RmJobWorkerCopySetRequestDTO:SetRequestBaseDTO<int>
    {
        public RmWorkerMngType RmWorkerMngType { get; set; }
        public int        ProjectId             { get; set; }
        public int        ProjectCompanyMapId   { get; set; }
        public TargetMngTypeBetweenWorkers TargetMngTypeBetweenWorkers { get; set; }
        public RmWorkerType OriRmWorkerType       { get; set; }
        public int          OriRmWorkerId         { get; set; }
        public RmWorkerType TgtRmWorkerType       { get; set; }
    }
}
