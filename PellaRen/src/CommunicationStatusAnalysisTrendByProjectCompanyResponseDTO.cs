/*
 * Response carrying CommunicationTrendByProjectCompany items, with no fields of its own.
 */
using EldaVio;

namespace PellaRen
{
    public class CommunicationStatusAnalysisTrendByProjectCompanyResponseDTO : GetResponseBaseDTO<CommunicationTrendByProjectCompany>
    {
    }
}
