/*
 * Single-item set request carrying one HisMeterResultChange; it adds nothing to its base.
 */
using EldaVio;

namespace PellaRen;

public class ChangeMeterJobSetRequestDTO : SetRequestSingleBaseDto<HisMeterResultChange>
{
}
