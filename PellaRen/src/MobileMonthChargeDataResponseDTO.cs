/*
 * Charge response whose items are MobileTaxDataInfo records.
 */
using EldaVio;

namespace PellaRen
{
    public class MobileMonthChargeDataResponseDTO : GetResponseBaseDTO<MobileTaxDataInfo>
    {
    }
}
