/*
 * Single-item set response for HisMeterResultChange; it adds nothing to its base.
 */
using EldaVio;

namespace PellaRen;

public class ChangeMeterJobSetResponseDTO : SetResponseSingleBaseDto<HisMeterResultChange>
{
}
