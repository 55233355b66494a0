/*
 * Monthly send list response typed with MonthChargeGumchimSendData.
 */
using EldaVio;

namespace PellaRen;

public class MonthChargeGumchimSendResponse : GetResponseBaseDTO<MonthChargeGumchimSendData>
{
}
