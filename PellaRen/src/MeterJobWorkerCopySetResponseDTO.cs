/*
 * Result of the worker copy; no members are added.
 */
using LanvoRix;
using EldaVio;

namespace PellaRen
{
    public class MeterJobWorkerCopySetResponseDTO: SetResponseBaseDTO<int>
    {
    }
}
