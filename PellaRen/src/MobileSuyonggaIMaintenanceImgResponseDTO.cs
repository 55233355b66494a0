/*
 * Wraps one HisSuyonggaMaintenanceImg record, null until set.
 */
namespace PellaRen
{
    public class MobileSuyonggaIMaintenanceImgResponseDTO
    {
        public HisSuyonggaMaintenanceImg HisSuyonggaMaintenanceImg { get; set; }
    }
}
