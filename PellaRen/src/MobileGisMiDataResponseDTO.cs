/*
 * Response whose items are HisMinuteRefReportWtl records; adds no members.
 */
using EldaVio;

namespace PellaRen
{
    public class MobileGisMiDataResponseDTO : GetResponseBaseDTO<HisMinuteRefReportWtl>
    {
    }
}
