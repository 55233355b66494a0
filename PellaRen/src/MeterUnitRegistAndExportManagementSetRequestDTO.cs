using EldaVio;
using LanvoRix;

namespace PellaRen
{
    /// <summary>
    /// 수용가 계량기 등록에 사용되는 DTO
    /// </summary>
    public class MeterUnitRegistAndExportManagementSetRequestDTO : SetRequestBaseDTO<MeterUnitAssetInfo>
    {
    }
}
