/*
 * HisProject list request filtered by a single ProjectType.
 */
using LanvoRix;
using EldaVio;

namespace PellaRen
{
    public class HisProjectRequestListDTO : GetRequestBaseDTO
    {
        public ProjectType ProjectType { get; set; }
    }
}
