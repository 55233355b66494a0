/*
 * Requests mobile company information for one DeviceType.
 */
using LanvoRix;

namespace PellaRen
{
    public class MobileCompanyInfoRequestDTO
    {
        public DeviceType DeviceType { get; set; }
    }
}
