/*
 * Describes an uploaded reading file in WTIONSITE_GUMCHIM_UPLOAD_FILE_TB, adding an upload key to
 * AbsFile.
 */
using LanvoRix;

namespace PellaRen;

[Table("WTIONSITE_GUMCHIM_UPLOAD_FILE_TB")]
public class OnsiteGumchimUploadFile : AbsFile
{
    [Column("UPLOAD_KEY")] public string? UploadKey { get; set; } // 업로드식별키
}
