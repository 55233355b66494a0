using EldaVio;
using LanvoRix;

namespace PellaRen
{
    /// <summary>
    /// 수용가 계량기 등록 Response
    /// </summary>
    public class MeterUnitRegistAndExportManagementSetResponseDTO : SetResponseBaseDTO<MeterUnitAssetInfo>
    {
    }
}
