/*
 * Defect-expiration set request whose items are RmUnitInfo records.
 */
using EldaVio;

namespace PellaRen
{
    public class CompanyInstallStatusDefectExpirationSetRequestDTO : SetRequestBaseDTO<RmUnitInfo>
    {
    }
}
