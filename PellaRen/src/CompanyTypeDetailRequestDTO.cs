/*
 * Names one company type by an int CompanyTypeId, which is 0 until assigned.
 */
namespace PellaRen
{
    public class CompanyTypeDetailRequestDTO
    {
        public int CompanyTypeId { get; set; }
        public CompanyTypeDetailRequestDTO()
        {
        }
    }
}
