/*
 * Holds a count for each project id.
 */
using LanvoRix;

namespace PellaRen;

public class ProjectStatusInfo
{
    [Column("PROJECT_ID")]
    public int ProjectId { get; set; }

    [Column("CNT")]
    public int Cnt { get; set; }
}
