/*
 * Maintenance detail request keyed by a single MaintenanceKey string.
 */
using EldaVio;

namespace PellaRen;

public class HisRmUnitMaintenanceDetailRequestDTO : GetRequestBaseDTO
{
    public string? MaintenanceKey { get; set; }
}
