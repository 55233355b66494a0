/*
 * Response listing MobileNonOperationSuyongga rows.
 */
using EldaVio;

namespace PellaRen
{
    public class MobileNonOperationalSuyonggaListResponseDTO : GetResponseBaseDTO<MobileNonOperationSuyongga>
    {
    }
}
