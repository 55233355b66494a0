/*
 * Response for a meter job save, typed over MeterUnitInstallInfo.
 */
using EldaVio;

namespace PellaRen
{
    public class MeterJobInfoSetResponseDTO : SetResponseBaseDTO<MeterUnitInstallInfo>
    {
    }
}
