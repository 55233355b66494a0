/*
 * Single-item set response for HisProjectMaintenanceMapFile that adds nothing to its base.
 */
using EldaVio;

namespace PellaRen;

public class ProjectMaintenanceFileSetResponseDTO : SetResponseSingleBaseDto<HisProjectMaintenanceMapFile>
{
}
