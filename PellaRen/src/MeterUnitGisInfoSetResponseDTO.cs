/*
 * GIS save result built on SetResponseDB with bool items.
 */
using FenteTro.DAO;

namespace PellaRen
{
    public class MeterUnitGisInfoSetResponseDTO : SetResponseDB<bool>
    {
    }
}
