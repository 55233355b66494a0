/*
 * De-registration request for project and company mappings, with int items.
 */
using EldaVio;

namespace PellaRen
{
    public class ProjectSuyonggaMngDeRegiestProjectCompanySetRequestDTO : SetRequestBaseDTO<int>
    {
    }
}
