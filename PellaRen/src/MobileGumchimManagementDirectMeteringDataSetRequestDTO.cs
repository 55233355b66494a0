/*
 * Single-item set request carrying one OnsiteGumchim record.
 */
using EldaVio;

namespace PellaRen
{
    public class MobileGumchimManagementDirectMeteringDataSetRequestDTO : SetRequestSingleBaseDto<OnsiteGumchim>
    {
    }
}
