/*
 * Save request for AbnormalThresSetting records, adding nothing to the shared base.
 */
using EldaVio;

namespace PellaRen;

public class AbnormalThresSettingSetRequestDTO : SetRequestBaseDTO<AbnormalThresSetting>
{
}
