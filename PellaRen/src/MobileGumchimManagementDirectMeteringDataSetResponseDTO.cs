/*
 * Single-item set response carrying an OnsiteGumchim record.
 */
using EldaVio;

namespace PellaRen
{
    public class MobileGumchimManagementDirectMeteringDataSetResponseDTO : SetResponseSingleBaseDto<OnsiteGumchim>
    {
    }
}
