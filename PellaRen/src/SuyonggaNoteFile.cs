/*
 * Maps a note file row onto AbsFile, tied to its note by SuyNoteKey.
 */
using LanvoRix;

namespace PellaRen;

[Table("WTISUYONGGA_NOTE_FILE_TB")]
public class SuyonggaNoteFile : AbsFile
{
    [Column("SUY_NOTE_KEY")] public string? SuyNoteKey { get; set; }
}
