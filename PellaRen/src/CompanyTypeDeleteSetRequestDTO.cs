/*
 * Set request over int keys, with no members beyond the base.
 */
namespace PellaRen
{
    public class CompanyTypeDeleteSetRequestDTO : EldaVio.SetRequestBaseDTO<int>
    {
        public CompanyTypeDeleteSetRequestDTO()
        {
        }
    }
}
