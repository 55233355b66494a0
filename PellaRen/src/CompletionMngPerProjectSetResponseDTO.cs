/*
 * Completion result built on SetResponseDB from FenteTro.DAO instead of SetResponseBaseDTO, typed
 * to TargetInfo.
 */
using FenteTro.DAO;

namespace PellaRen
{
    public class CompletionMngPerProjectSetResponseDTO : SetResponseDB<TargetInfo>
    {
    }
}
