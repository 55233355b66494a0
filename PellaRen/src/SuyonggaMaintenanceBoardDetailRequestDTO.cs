/*
 * Detail query for one maintenance board entry, selected by its maintenance key.
 */
using EldaVio;

namespace PellaRen;

public class SuyonggaMaintenanceBoardDetailRequestDTO : GetRequestBaseDTO
{
    public string MaintenanceKey { get; set; }
}
