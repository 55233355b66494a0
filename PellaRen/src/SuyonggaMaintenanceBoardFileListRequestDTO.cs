/*
 * Query for maintenance board files, selected by a maintenance key.
 */
using EldaVio;

namespace PellaRen;

public class SuyonggaMaintenanceBoardFileListRequestDTO : GetRequestBaseDTO
{
    public string MaintenanceKey { get; set; }
}
