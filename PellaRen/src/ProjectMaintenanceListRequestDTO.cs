/*
 * Query for project maintenance entries of one project-company mapping id, which is 0 unless set.
 */
using EldaVio;

namespace PellaRen;

public class ProjectMaintenanceListRequestDTO : GetRequestBaseDTO
{
    public int ProjectCompanyMapId { get; set; }
}
