/*
 * Nullable key and value strings read from columns KEY1 and VALUE2.
 */
using LanvoRix;

namespace PellaRen;

public class StringKeyValue
{
    [Column("KEY1")]
    public string? Key { get; set; }
    
    [Column("VALUE2")]
    public string? Value { get; set; }
}
