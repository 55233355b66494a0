/*
 * De-registers targets given as string items within one ProjectCompanyMapId, which is 0 when
 * unset.
 */
using EldaVio;

namespace PellaRen
{
    public class ProjectSuyonggaMngDeRegiestTargetSetRequestDTO : SetRequestBaseDTO<string>
    {
        /// <summary>
        /// ID
        /// </summary>
        public int ProjectCompanyMapId { get; set; }
     
    }
}
