/*
 * Request carrying one AbnormalThresSettingExceptKey on the shared get-request base.
 */
using EldaVio;

namespace PellaRen;

public class AbnormalThresSettingExceptDetailRequestDTO : GetRequestBaseDTO
{
    public string? AbnormalThresSettingExceptKey { get; set; }
}
