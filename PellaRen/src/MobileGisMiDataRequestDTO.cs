/*
 * Asks for one device's data; RecentMinute defaults to 60 when unset.
 */
namespace PellaRen
{
    public class MobileGisMiDataRequestDTO
    {
        public int DeviceId { get; set; }

        public int RecentMinute { get; set; } = 60;
    }
}
