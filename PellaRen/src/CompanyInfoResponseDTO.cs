/*
 * Wraps a single CompanyInfo, which stays null until it is assigned.
 */
namespace PellaRen
{
    public class CompanyInfoResponseDTO
    {
        public CompanyInfo CompanyInfo { get; set; }
        public CompanyInfoResponseDTO()
        {
        }
    }
}
