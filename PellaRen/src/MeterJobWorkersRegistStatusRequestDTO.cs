/*
 * Names the project company map whose worker registration status is wanted.
 */
using EldaVio;
using LanvoRix;

namespace PellaRen
{
    public class MeterJobWorkersRegistStatusRequestDTO
    {
        public int ProjectCompanyMapId { get; set; }      
    }
}
