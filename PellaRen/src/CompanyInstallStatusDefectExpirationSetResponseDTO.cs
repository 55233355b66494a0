/*
 * Result of the defect-expiration set request, typed to RmUnitInfo.
 */
using EldaVio;

namespace PellaRen
{
    public class CompanyInstallStatusDefectExpirationSetResponseDTO : SetResponseBaseDTO<RmUnitInfo>
    {
    }
}
