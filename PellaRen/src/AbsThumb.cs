/*
 * Adds one nullable byte array for each of the five file slots of AbsFileInfo, so FileData0 pairs
 * with FileKey0, FileData1 with FileKey1, and so on.
 */
using LanvoRix;

namespace PellaRen;

public class AbsThumb : AbsFileInfo
{
    [Column("FILE_DATA_0")]
    public byte[]? FileData0 { get; set; }
    [Column("FILE_DATA_1")]
    public byte[]? FileData1 { get; set; }
    [Column("FILE_DATA_2")]
    public byte[]? FileData2 { get; set; }
    [Column("FILE_DATA_3")]
    public byte[]? FileData3 { get; set; }
    [Column("FILE_DATA_4")]
    public byte[]? FileData4 { get; set; }
}
