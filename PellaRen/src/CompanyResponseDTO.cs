/*
 * Response carrying CompanyInfo items through GetResponseBaseDTO.
 */
using EldaVio;

namespace PellaRen
{
    public class CompanyResponseDTO : GetResponseBaseDTO<CompanyInfo>
    {

    }
}
