/*
 * A nullable minimum and maximum held as strings, not numbers.
 */
using LanvoRix;

namespace PellaRen;

public class StringMinMax: BaseModel
{
    [Column("MIN")]
    public string? Min { get; set; }

    [Column("MAX")]
    public string? Max { get; set; }
}
