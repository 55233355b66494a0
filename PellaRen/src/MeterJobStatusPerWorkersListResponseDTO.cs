/*
 * TargetInfo rows for the per-worker list; no members are added.
 */
using LanvoRix;
using EldaVio;
using FenteTro;

namespace PellaRen
{
    public class MeterJobStatusPerWorkersListResponseDTO: GetResponseBaseDTO<TargetInfo>
    {
    }
}
