/*
 * AbsFile row in its own table, tied to a cancel export by CancelExportKey.
 */
using LanvoRix;

namespace PellaRen;

[Table("WTIRM_UNIT_CANCEL_EXPORT_FILE_TB")]
public class RmUnitCancelExportFile : AbsFile
{
    /// <summary>
    /// 해지 다운로드  키
    /// </summary>
    [Column("CANCEL_EXPORT_KEY")]
    public string CancelExportKey { get; set; } = null!;
}
