/*
 * Holds one HisProject directly rather than going through GetResponseBaseDTO.
 */
using EldaVio;

namespace PellaRen
{
    public class HisProjectResponseDetailDTO
    {
        public HisProject HisProject { get; set; }
    }
}
