/*
 * LicenseInfo list response that also carries holding and device status objects, an account status
 * list and an IsUploadable flag. The two objects and the list start non-null, and the flag starts
 * false.
 */
using System.Collections.Generic;

namespace PellaRen
{
    public class LicenseStatusResponseDTO : EldaVio.GetResponseBaseDTO<LicenseInfo>
    {
        public LicenseHoldingStatus HoldingStatus { get; set; } = new LicenseHoldingStatus();
        public LicenseDeviceStatus DeviceStatus { get; set; } = new LicenseDeviceStatus();
        public List<LicenseAccountStatus> AccountStatusList { get; set; } = new List<LicenseAccountStatus>();
        public bool IsUploadable { get; set; }
        public LicenseStatusResponseDTO()
        {
        }
    }
}
