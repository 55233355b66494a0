/*
 * Save reply for AS company assignment, typed to string items.
 */
using EldaVio;

namespace PellaRen;

public class AsCompanyMngListSetResponseDTO : SetResponseBaseDTO<string>
{
}
