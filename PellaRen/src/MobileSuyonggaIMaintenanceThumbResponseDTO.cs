/*
 * Wraps one HisSuyonggaMaintenanceThumb record, null until set.
 */
namespace PellaRen
{
    public class MobileSuyonggaIMaintenanceThumbResponseDTO
    {
        public HisSuyonggaMaintenanceThumb HisSuyonggaMaintenanceThumb { get; set; }
    }
}
