/*
 * ReRegist result with the SuyonggaReRegist record and its images, the image list defaulting to
 * empty.
 */
using EldaVio;
using System.Collections.Generic;
using System.Linq;

namespace PellaRen
{
    public class SuyonggaReRegistResponseDTO
    {
        public SuyonggaReRegist SuyonggaReRegist { get; set; }
        public IEnumerable<HisSuyonggaMaintenanceImg> ImgList { get; set; } = Enumerable.Empty<HisSuyonggaMaintenanceImg>();
    }
}
