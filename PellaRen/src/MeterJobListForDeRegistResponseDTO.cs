/*
 * TargetInfo rows for the de-registration candidate list; no extra members.
 */
using LanvoRix;
using EldaVio;
using FenteTro;

namespace PellaRen
{
    public class MeterJobListForDeRegistResponseDTO: GetResponseBaseDTO<TargetInfo>
    {
    }
}
