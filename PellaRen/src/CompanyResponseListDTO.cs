/*
 * Company list response whose items are CompanyInfo, carried through GetResponseBaseDTO.
 */
using EldaVio;

namespace PellaRen
{
    public class CompanyResponseListDTO : GetResponseBaseDTO<CompanyInfo>
    {

    }
}
