/*
 * Response holding non-operational Suyongga for the map, empty by default.
 */
namespace PellaRen
{
    public class MobileNonOperationalSuyonggaGisResponseDTO
    {
        public IEnumerable<MobileNonOperationSuyongga> MobileNonOperationSuyonggaList { get; set; } = Enumerable.Empty<MobileNonOperationSuyongga>();
    }
}
