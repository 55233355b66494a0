/*
 * Asks for one HisProject by its ProjectId.
 */
using EldaVio;

namespace PellaRen
{
    public class HisProjectRequestDetailDTO : GetRequestBaseDTO
    {
        public int    ProjectId       { get; set; }
    }
}
