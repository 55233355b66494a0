/*
 * Device detail response whose items are MobileRefDeviceInfo records.
 */
using EldaVio;

namespace PellaRen
{
    public class MobileGisDeviceMeterDetailResponseDTO : GetResponseBaseDTO<MobileRefDeviceInfo>
    {
    }
}
