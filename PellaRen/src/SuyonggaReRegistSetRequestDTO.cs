/*
 * Single-item ReRegist set request that also carries an image list defaulting to empty.
 */
using EldaVio;
using System.Collections.Generic;
using System.Linq;

namespace PellaRen
{
    public class SuyonggaReRegistSetRequestDTO : SetRequestSingleBaseDto<SuyonggaReRegist>
    {
        public IEnumerable<HisSuyonggaMaintenanceImg> ImgList { get; set; } = Enumerable.Empty<HisSuyonggaMaintenanceImg>();
    }
}
