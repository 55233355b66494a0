/*
 * Adds a raw file bytes column to the inherited attachment metadata mapping.
 */
using LanvoRix;

namespace PellaRen;

[Table("WTIHIS_PROJECT_MAINTENANCE_MAP_FILE_TB")]
public class HisProjectMaintenanceMapFile : HisProjectMaintenanceMapFileInfo
{
    [Column("FILE_DATA")]
    public byte[] FileData { get; set; }
}
