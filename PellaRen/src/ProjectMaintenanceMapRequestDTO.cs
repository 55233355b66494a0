/*
 * Get request that adds no members to the EldaVio get-request base.
 */
namespace PellaRen
{
    public class ProjectMaintenanceMapRequestDTO : EldaVio.GetRequestBaseDTO
    {
        public ProjectMaintenanceMapRequestDTO()
        {
        }
    }
}
