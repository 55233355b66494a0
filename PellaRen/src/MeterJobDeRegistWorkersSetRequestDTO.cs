/*
 * Request to de-register workers for one project and company map, with a reason text.
 */
using EldaVio;
using LanvoRix;

namespace PellaRen
{
    public class MeterJobDeRegistWorkersSetRequestDTO: SetRequestBaseDTO<string>
    {
        public int ProjectId { get; set; }
        public int ProjectCompanyMapId { get; set; }
        public string ReqReason { get; set; }
    }
}
