/*
 * Link lists split into Temp, Real and Today sets of SuyonggaLink, each defaulting to an empty
 * sequence rather than null.
 */
using EldaVio;
using System.Collections.Generic;
using System.Linq;

namespace PellaRen
{
    public class SuyonggaLinkListResponseDTO
    {
        public IEnumerable<SuyonggaLink> TempSuyonggaLinkList { get; set; } = Enumerable.Empty<SuyonggaLink>();

        public IEnumerable<SuyonggaLink> RealSuyonggaLinkList { get; set; } = Enumerable.Empty<SuyonggaLink>();

        public IEnumerable<SuyonggaLink> TodaySuyonggaLinkList { get; set; } = Enumerable.Empty<SuyonggaLink>();
    }
}
