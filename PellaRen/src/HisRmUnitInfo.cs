/*
 * Adds a base date string to the columns that RmUnitInfo defines, under its own table name.
 */
using LanvoRix;

namespace PellaRen;

[Table("WTV01MM_RM_UNIT_INFO")]
public class HisRmUnitInfo : RmUnitInfo
{
	[Column("BASE_DT")] public string? BaseDt { get; set; }
}
