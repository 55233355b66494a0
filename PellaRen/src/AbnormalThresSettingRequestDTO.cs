/*
 * Get request for AbnormalThresSetting that adds no fields to its base.
 */
using EldaVio;

namespace PellaRen;

public class AbnormalThresSettingRequestDTO : GetRequestBaseDTO
{
}
