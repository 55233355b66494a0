/*
 * Single-item set response typed over SuyonggaReRegist; adds no members.
 */
using EldaVio;

namespace PellaRen
{
    public class SuyonggaReRegistSetResponseDTO : SetResponseSingleBaseDto<SuyonggaReRegist>
    {

    }
}
