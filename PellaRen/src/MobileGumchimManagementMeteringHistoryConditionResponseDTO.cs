/*
 * Three ItemStatusInfo lists for the history filter, by type, Il and code, each defaulting to an
 * empty sequence rather than null.
 */
using System.Collections.Generic;
using System.Linq;

namespace PellaRen
{
    public class MobileGumchimManagementMeteringHistoryConditionResponseDTO
    {
        public IEnumerable<ItemStatusInfo> GumchimTypeList { get; set; } = Enumerable.Empty<ItemStatusInfo>();

        public IEnumerable<ItemStatusInfo> GumchimIlList { get; set; } = Enumerable.Empty<ItemStatusInfo>();

        public IEnumerable<ItemStatusInfo> GumchimCodeList { get; set; } = Enumerable.Empty<ItemStatusInfo>();
    }
}
