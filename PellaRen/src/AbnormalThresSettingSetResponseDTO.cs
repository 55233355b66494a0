/*
 * Save reply typed to AbnormalThresSetting, adding nothing to the shared base.
 */
using EldaVio;

namespace PellaRen;

public class AbnormalThresSettingSetResponseDTO : SetResponseBaseDTO<AbnormalThresSetting>
{
}
