/*
 * Worker registration status request by ProjectCompanyMapId and WorkerOrderByType, with no base
 * class.
 */
using LanvoRix;

namespace PellaRen
{
    public class RmJobWorkersRegistStatusRequestDTO
    {
        public int         ProjectCompanyMapId        { get; set; }
        public WorkerOrderByType WorkerOrderByType    { get; set; }
    }

}
