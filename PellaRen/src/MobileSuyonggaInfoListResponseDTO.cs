/*
 * List response whose items are SuyonggaSearchResult records.
 */
using EldaVio;

namespace PellaRen
{
    public class MobileSuyonggaInfoListResponseDTO : GetResponseBaseDTO<SuyonggaSearchResult>
    {
    }
}
