using LanvoRix;

namespace PellaRen;

/// <summary>
/// Holds only the file metadata plus the key of the maintenance link the attachment belongs to. The
/// bytes are kept in the separate file table.
/// </summary>
[Table("WTIHIS_PROJECT_MAINTENANCE_MAP_FILE_INFO_TB")]
public class HisProjectMaintenanceMapFileInfo : AbsFileMetaInfo
{
    /// <summary>
    /// 첨부파일 연결 데이터 PK
    /// </summary>
    [Column("PROJECT_MAINTENANCE_MAP_KEY")]
    public string ProjectMaintenaceMapKey { get; set; }
}
