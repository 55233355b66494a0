/*
 * Selects the project whose registration management status is requested.
 */
using EldaVio;
using LanvoRix;

namespace PellaRen
{
    public class MeterJobRegistMngStatusRequestDTO
    {
        public int ProjectId { get; set; }
    }
}
