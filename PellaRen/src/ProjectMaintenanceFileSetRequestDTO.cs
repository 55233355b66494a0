/*
 * Single-item set request carrying one HisProjectMaintenanceMapFile; it adds nothing to its base.
 */
using EldaVio;

namespace PellaRen;

public class ProjectMaintenanceFileSetRequestDTO : SetRequestSingleBaseDto<HisProjectMaintenanceMapFile>
{
}
