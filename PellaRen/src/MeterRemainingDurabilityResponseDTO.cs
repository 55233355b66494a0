/*
 * Response typed over MeterRemainingDurabilityInfo from the NoneDB model namespace; adds no
 * members.
 */
using EldaVio;
using PellaRen.Model.NoneDB;

namespace PellaRen
{
    public class MeterRemainingDurabilityResponseDTO : GetResponseBaseDTO<MeterRemainingDurabilityInfo>
    {
    }
}
