/*
 * Set response over string items that adds nothing to its base.
 */
using EldaVio;

namespace PellaRen;

public class MeterAsCompanyMngListSetResponseDTO : SetResponseBaseDTO<string>
{
}
