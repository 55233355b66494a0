/*
 * Names one company by an int CompanyId, which is 0 until assigned.
 */
namespace PellaRen
{
    public class CompanyInfoRequestDTO
    {
        public int CompanyId { get; set; }
        public CompanyInfoRequestDTO()
        {
        }
    }
}
