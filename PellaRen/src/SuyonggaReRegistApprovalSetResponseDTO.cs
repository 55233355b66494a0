/*
 * Approval set response whose items are plain strings; adds no members.
 */
using EldaVio;

namespace PellaRen
{
    public class SuyonggaReRegistApprovalSetResponseDTO : SetResponseBaseDTO<string>
    {

    }
}
