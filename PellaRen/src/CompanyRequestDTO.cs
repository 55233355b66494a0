/*
 * Company request filtered by an array of DeviceType values; the array is null unless assigned.
 */
using LanvoRix;
using EldaVio;

namespace PellaRen
{
    public class CompanyRequestDTO : GetRequestBaseDTO
    {
        public DeviceType[] DeviceTypes     { get; set; }
    }
}
