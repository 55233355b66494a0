/*
 * Set response over string items with no members beyond its base.
 */
using EldaVio;

namespace PellaRen;

public class MeterJobApprovalSetResponseDTO : SetResponseBaseDTO<string>
{
}
