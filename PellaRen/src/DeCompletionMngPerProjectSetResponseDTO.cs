/*
 * Reverse-completion result built on SetResponseDB, typed to TargetInfo.
 */
using FenteTro.DAO;

namespace PellaRen
{
    public class DeCompletionMngPerProjectSetResponseDTO : SetResponseDB<TargetInfo>
    {
    }
}
