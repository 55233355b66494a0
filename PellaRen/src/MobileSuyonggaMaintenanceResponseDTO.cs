/*
 * Maintenance response whose items are MobileMaintenanceInfo records.
 */
using EldaVio;


namespace PellaRen
{
    public class MobileSuyonggaMaintenanceResponseDTO : GetResponseBaseDTO<MobileMaintenanceInfo>
    {
    }
}
