/*
 * Maps a note thumbnail row onto AbsThumb, tied to its note by SuyNoteKey.
 */
using LanvoRix;

namespace PellaRen;

[Table("WTISUYONGGA_NOTE_THUMB_TB")]
public class SuyonggaNoteThumb : AbsThumb
{
    [Column("SUY_NOTE_KEY")] public string? SuyNoteKey { get; set; }
}
