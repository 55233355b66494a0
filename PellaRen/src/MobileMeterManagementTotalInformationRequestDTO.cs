/*
 * Request for meter management totals of one project and company mapping.
 */
using EldaVio;

namespace PellaRen
{
    public class MobileMeterManagementTotalInformationRequestDTO : GetRequestBaseDTO
    {
        /// <summary>
        /// 공사코드
        /// </summary>
        public int ProjectId { get; set; }

        public int ProjectCompanyMapId { get; set; }
    }
}
