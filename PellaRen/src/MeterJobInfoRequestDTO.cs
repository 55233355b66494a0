/*
 * Request for one meter job, keyed by MeterSuyonggaMapKey and SuyPkMain on top of
 * GetRequestBaseDTO.
 */
using EldaVio;
using LanvoRix;

namespace PellaRen
{
    public class MeterJobInfoRequestDTO : GetRequestBaseDTO
    {
        public string MeterSuyonggaMapKey { get; set; }

        public string SuyPkMain { get; set; }
    }
}
