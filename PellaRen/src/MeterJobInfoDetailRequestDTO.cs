/*
 * Identifies one job for the detail lookup by two string keys.
 */
using LanvoRix;
using EldaVio;
using FenteTro;

namespace PellaRen
{
    public class MeterJobInfoDetailRequestDTO: GetRequestBaseDTO
    {
        public string MeterSuyonggaMapKey { get; set; }
        public string SuyPkMain { get; set; }
    }
}
