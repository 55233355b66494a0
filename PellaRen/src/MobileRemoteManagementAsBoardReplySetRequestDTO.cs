/*
 * Request to save AS board replies; the base type is written with its EldaVio namespace.
 */
using EldaVio;

namespace PellaRen
{
    public class MobileRemoteManagementAsBoardReplySetRequestDTO : EldaVio.SetRequestBaseDTO<MobileAsBoardReply>
    {
    }
}
