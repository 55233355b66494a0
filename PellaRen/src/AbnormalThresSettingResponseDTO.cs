/*
 * List reply whose items are AbnormalThresSetting records, with nothing added.
 */
using EldaVio;

namespace PellaRen;

public class AbnormalThresSettingResponseDTO : GetResponseBaseDTO<AbnormalThresSetting>
{
}
