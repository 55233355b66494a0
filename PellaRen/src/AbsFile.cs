/*
 * File metadata from AbsFileMetaInfo plus the file's bytes, which may be null.
 */
using LanvoRix;

namespace PellaRen;

public class AbsFile : AbsFileMetaInfo
{
    [Column("FILE_DATA")]
    public byte[]? FileData { get; set; }
}
