/*
 * Send-detail response typed with MonthChargeGumchimSendDataDetail records.
 */
using EldaVio;

namespace PellaRen
{
    public class MonthChargeGumchimSendDetailResponse : GetResponseBaseDTO<MonthChargeGumchimSendDataDetail>
    {
    }
}
