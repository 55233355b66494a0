/*
 * Maps a note row for a SUY_PK_MAIN, with a thumbnail and a file list, and the file list starts
 * empty.
 */
using LanvoRix;

namespace PellaRen;

[Table("WTISUYONGGA_NOTE_TB")]
public class SuyonggaNote : BaseDml
{
    [Column("SUY_PK_MAIN")] public string? SuyPkMain { get; set; }
    [Column("SUY_NOTE_ID")] public int SuyNoteId { get; set; }
    [Column("SUY_NOTE_KEY")] public string? SuyNoteKey { get; set; }
    [Column("NOTE")] public string? Note { get; set; }

    public SuyonggaNoteThumb? SuyonggaNoteThumb { get; set; }
    public IEnumerable<SuyonggaNoteFile> SuyonggaNoteFileList { get; set; } = [];
}

/// <summary>
/// Maps the same table as SuyonggaNote and adds target info and a SUY_NOTE_CNT count column.
/// </summary>
[Table("WTISUYONGGA_NOTE_TB")]
public class SuyonggaNoteExtension : SuyonggaNote
{
    public TargetInfo? TargetInfo { get; set; }

    [Column("SUY_NOTE_CNT")]
    public int SuyonggaNoteCnt { get; set; }
}
