/*
 * Response of TerminatedRmUnitData items that also returns six FilterStatusInfo sequences with the
 * same names as the request's. Each defaults to Enumerable.Empty, a shared empty sequence, so a
 * reply that leaves one unset still yields an empty sequence rather than null. Being IEnumerable,
 * they are replaced by assignment, not filled in place.
 */
using EldaVio;
using System.Collections.Generic;
using System.Linq;

namespace PellaRen
{
    public class TerminatedRmUnitAssetManagementResponseDTO : GetResponseBaseDTO<TerminatedRmUnitData>
    {
        public IEnumerable<FilterStatusInfo> CompleteOutputList { get; set; } = Enumerable.Empty<FilterStatusInfo>();
        public IEnumerable<FilterStatusInfo> TerminatedTypeList { get; set; } = Enumerable.Empty<FilterStatusInfo>();
        public IEnumerable<FilterStatusInfo> OperatingPeriodList { get; set; } = Enumerable.Empty<FilterStatusInfo>();
        public IEnumerable<FilterStatusInfo> CompanyList { get; set; } = Enumerable.Empty<FilterStatusInfo>();
        public IEnumerable<FilterStatusInfo> IspCommTypeList { get; set; } = Enumerable.Empty<FilterStatusInfo>();
        public IEnumerable<FilterStatusInfo> CommChargeList { get; set; } = Enumerable.Empty<FilterStatusInfo>();
        public TerminatedRmUnitAssetManagementResponseDTO()
        {
        }
    }
}
