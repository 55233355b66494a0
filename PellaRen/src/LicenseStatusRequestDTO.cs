/*
 * License status query with a search type and FromYear and ToYear ints, both 0 by default.
 */
using LanvoRix;

namespace PellaRen
{
    public class LicenseStatusRequestDTO
    {
        public LicenseSearchType LicenseSearchType { get; set; }
        public int FromYear { get; set; }
        public int ToYear { get; set; }
        public LicenseStatusRequestDTO()
        {
        }
    }
}
