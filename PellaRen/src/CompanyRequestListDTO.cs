/*
 * Company list request filtered by DeviceTypes, which is null unless assigned.
 */
using LanvoRix;
using EldaVio;

namespace PellaRen
{
    public class CompanyRequestListDTO : GetRequestBaseDTO
    {
        public DeviceType[] DeviceTypes { get; set; }
    }
}
