/*
 * Request for the communication trends of one project, chosen by ProjectId.
 */
using EldaVio;

namespace PellaRen
{
    public class CommunicationStatusAnalysisTrendByProjectCompanyRequestDTO : GetRequestBaseDTO
    {
        public int ProjectId { get; set; }
    }
}
