/*
 * Metadata for one stored file: an int id, a key with a sequence number, stored and display names,
 * and an attached-file type.
 */
using LanvoRix;

namespace PellaRen;

public class AbsFileMetaInfo : BaseDml
{
    [Column("FILE_ID")]
    public int FileId { get; set; }

    [Column("FILE_KEY")]
    public string? FileKey{ get; set; }

    [Column("FILE_SEQ")]
    public int FileSeq { get; set; }

    [Column("FILE_NM")]
    public string FileName { get; set; }

    [Column("DISPLAY_NM")]
    public string DisplayName { get; set; }

    [Column("FILE_TYPE")]
    public AttatchedFileType  FileType { get; set; }
}
