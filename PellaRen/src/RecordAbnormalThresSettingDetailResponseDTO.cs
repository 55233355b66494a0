/*
 * Detail response whose items are RecordAbnormalThresSetting records; it adds nothing to its base.
 */
using EldaVio;

namespace PellaRen;

public class RecordAbnormalThresSettingDetailResponseDTO : GetResponseBaseDTO<RecordAbnormalThresSetting>
{
}
