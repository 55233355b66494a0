/*
 * HisProject request filtered by a single ProjectType value.
 */
using LanvoRix;
using EldaVio;

namespace PellaRen
{
    public class HisProjectRequestDTO : GetRequestBaseDTO
    {
        public ProjectType ProjectType { get; set; }
    }
}
