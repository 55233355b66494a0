/*
 * List reply whose items are AbnormalThresSettingExcept records, adding nothing.
 */
using EldaVio;

namespace PellaRen;

public class AbnormalThresSettingExceptListResponseDTO : GetResponseBaseDTO<AbnormalThresSettingExcept>
{
}
