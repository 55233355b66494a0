/*
 * Maps the upload file table onto AbsFile, plus an upload key column.
 */
using LanvoRix;

namespace PellaRen;
[Table("WTIRM_UNIT_UPLOAD_FILE_TB")]
public class RmUnitUploadFile : AbsFile
{
    [Column("UPLOAD_KEY")] public string? UploadKey { get; set; }
}
