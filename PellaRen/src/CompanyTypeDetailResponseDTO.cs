/*
 * Wraps a single CompanyType, which stays null until it is assigned.
 */
namespace PellaRen
{
    public class CompanyTypeDetailResponseDTO
    {
        public CompanyType CompanyType { get; set; }
        public CompanyTypeDetailResponseDTO()
        {
        }
    }
}
