/*
 * Per-Suyongga send response, using the same MonthChargeGumchimSendDataDetail type as the detail
 * response.
 */
using EldaVio;

namespace PellaRen
{
    public class MonthChargeGumchimSendPerSuyonggaResponse : GetResponseBaseDTO<MonthChargeGumchimSendDataDetail>
    {
    }
}
