/*
 * Tax Gumchim send data query for one MeterManId on the base request.
 */
using EldaVio;

namespace PellaRen
{
    public class TaxGumchimSendDataRequestDTO : GetRequestBaseDTO
    {
        //수금원 아이디
        public int MeterManId { get; set; }

    }
}
