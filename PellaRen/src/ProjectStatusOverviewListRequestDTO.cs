/*
 * A plain class with no base type that carries one ProjectStatusOverviewTarget value.
 */
using LanvoRix;

namespace PellaRen;
public class ProjectStatusOverviewListRequestDTO
{


    public ProjectStatusOverviewTarget ProjectStatusOverviewTarget { get; set; }
}
