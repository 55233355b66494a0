/*
 * Single-item set response over a string value; it adds nothing to its base.
 */
using EldaVio;

namespace PellaRen;

public class MeterEquipJobSetResponseDTO : SetResponseSingleBaseDto<string>
{
}
