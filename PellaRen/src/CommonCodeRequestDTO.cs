/*
 * Request for common codes, selected by CommonIndex, MstCode, CommonCodeInnerType and CompanyId on
 * top of GetRequestBaseDTO.
 */
using LanvoRix;
using EldaVio;

namespace PellaRen
{
    public class CommonCodeRequestDTO : GetRequestBaseDTO
    {
        public CommonIndex CommonIndex { get; set; }
        public string      MstCode { get; set; }
        public CommonCodeInnerType CommonCodeInnerType { get; set; }
        public int CompanyId { get; set; }
    }
}
