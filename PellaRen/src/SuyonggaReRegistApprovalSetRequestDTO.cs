/*
 * Approval set request whose items are plain strings; adds no members.
 */
using EldaVio;

namespace PellaRen
{
    public class SuyonggaReRegistApprovalSetRequestDTO : SetRequestBaseDTO<string>
    {

    }
}
