/*
 * Company information list, defaulting to an empty sequence rather than null.
 */
using System.Collections.Generic;
using System.Linq;

namespace PellaRen
{
    public class MobileCompanyInfoResponseDTO
    {
        public IEnumerable<MobileCompanyInfo> CompanyInfoList { get; set; } = Enumerable.Empty<MobileCompanyInfo>();
    }
}
