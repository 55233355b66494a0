/*
 * Response whose items are MeterUnitExportHalfYearType records; adds no members.
 */
using EldaVio;

namespace PellaRen
{
    public class MeterUnitExportHalfYearTypeResponseDTO : GetResponseBaseDTO<MeterUnitExportHalfYearType>
    {
    }
}
