/*
 * List response of HisProjectMaintenanceMapFile items that adds nothing to its base.
 */
using EldaVio;

namespace PellaRen;

public class ProjectMaintenanceFileListResponseDTO : GetResponseBaseDTO<HisProjectMaintenanceMapFile>
{
}
