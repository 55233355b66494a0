/*
 * SiGunGu code request scoped to one DivisionId.
 */
using EldaVio;

namespace PellaRen
{
    public class SiGunGuCodeRequestDTO : GetRequestBaseDTO
    {
        public int DivisionId { get; set; }
    }
}
