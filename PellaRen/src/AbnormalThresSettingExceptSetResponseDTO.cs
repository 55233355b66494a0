/*
 * Save reply typed to AbnormalThresSettingExcept through the shared set-response base.
 */
using EldaVio;

namespace PellaRen;

public class AbnormalThresSettingExceptSetResponseDTO : SetResponseBaseDTO<AbnormalThresSettingExcept>
{
}
