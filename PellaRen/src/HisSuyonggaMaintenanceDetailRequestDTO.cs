/*
 * Suyongga maintenance detail request keyed by one MaintenanceKey string.
 */
using EldaVio;

namespace PellaRen;

public class HisSuyonggaMaintenanceDetailRequestDTO : GetRequestBaseDTO
{
    public string? MaintenanceKey { get; set; }
}
