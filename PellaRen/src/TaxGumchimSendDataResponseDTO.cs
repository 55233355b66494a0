/*
 * Response whose items are TaxGumchimSendData records; adds no members.
 */
using EldaVio;

namespace PellaRen
{
    public class TaxGumchimSendDataResponseDTO : GetResponseBaseDTO<TaxGumchimSendData>
    {
    }
}
