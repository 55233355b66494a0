/*
 * Registers string items as targets of a project and company mapping, with a display type and a
 * work order text.
 */
using LanvoRix;
using EldaVio;

namespace PellaRen
{
    public class ProjectSuyonggaMngRegiestTargetSetRequestDTO : SetRequestBaseDTO<string>
    {
        public int ProjectId { get; set; }

        public int ProjectCompanyMapId { get; set; }

        public DisplayType DisplayType { get; set; }

        public string WorkOrder { get; set; }
    }
}
