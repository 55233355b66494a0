/*
 * Mobile project info list, defaulting to an empty sequence rather than null.
 */
using System.Collections.Generic;
using System.Linq;

namespace PellaRen
{
    public class MobileProjectCompanyMapResponseDTO
    {
        public IEnumerable<MobileProjectInfo> ProjectInfoList { get; set; } = Enumerable.Empty<MobileProjectInfo>();
    }
}
