using EldaVio;
using LanvoRix.SmartMetering;

namespace PellaRen
{
    /// <summary>
    /// Returns MeterUnitExportHalfYearType items for the requested meter group.
    /// </summary>
    public class MeterUnitExportHalfYearTypeResponseDTO : GetResponseBaseDTO<MeterUnitExportHalfYearType>
    {
    }
}
