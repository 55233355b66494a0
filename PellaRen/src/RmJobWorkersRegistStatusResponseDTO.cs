/*
 * Response carrying RmJobWorkerStatusInfo items through GetResponseBaseDTO.
 */
using EldaVio;

namespace PellaRen
{
    public class RmJobWorkersRegistStatusResponseDTO : GetResponseBaseDTO<RmJobWorkerStatusInfo>
    {
    }
}
