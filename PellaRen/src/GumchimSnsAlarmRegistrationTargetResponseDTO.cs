/*
 * Registration-target response typed with SuyonggaInfoExtension records.
 */
using EldaVio;

namespace PellaRen
{
    public class GumchimSnsAlarmRegistrationTargetResponseDTO : GetResponseBaseDTO<SuyonggaInfoExtension>
    {
    }
}
