/*
 * Uploads a list of LicenseInfo records; DataList starts empty rather than null.
 */
using System.Collections.Generic;

namespace PellaRen
{
    public class LicenseUploadSetRequestDTO
    {
        public List<LicenseInfo> DataList { get; set; } = new List<LicenseInfo>();
        public LicenseUploadSetRequestDTO()
        {
        }
    }
}
