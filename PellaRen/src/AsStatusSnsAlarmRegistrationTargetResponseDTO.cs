/*
 * Registration-target response whose base DTO is typed with CompanyInfo records.
 */
using EldaVio;

namespace PellaRen
{
    public class AsStatusSnsAlarmRegistrationTargetResponseDTO : GetResponseBaseDTO<CompanyInfo>
    {
    }
}
