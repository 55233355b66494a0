/*
 * Thumbnail lookup given by a search type and a search key string.
 */
using LanvoRix;

namespace PellaRen
{
    public class MobileSuyonggaIMaintenanceThumbRequestDTO
    {
        public SuyonggaMaintenanceImgSearchType SuyonggaMaintenanceImgSearchType { get; set; }
        public string SuyonggaMaintenanceImgSearchKey { get; set; }
    }
}
