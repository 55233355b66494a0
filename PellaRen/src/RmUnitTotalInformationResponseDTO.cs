/*
 * Summary response on a get base typed to object that carries three status objects and two
 * sequences, CommChargeChanges and CommChargeExtensions. The objects are created up front and the
 * sequences default to Enumerable.Empty, so none is null on a new instance. Because the sequences
 * are IEnumerable, a caller assigns a new sequence rather than adding to the default.
 */
using EldaVio;
using System.Collections.Generic;
using System.Linq;

namespace PellaRen
{
    public class RmUnitTotalInformationResponseDTO : GetResponseBaseDTO<object>
    {
        public RmUnitAssetStatus RmUnitAssetStatus { get; set; } = new RmUnitAssetStatus();
        public CommAlarmStatus CommAlarmStatus { get; set; } = new CommAlarmStatus();
        public CommFailStatus CommFailStatus { get; set; } = new CommFailStatus();
        public IEnumerable<CommChargeChanges> CommChargeChanges { get; set; } = Enumerable.Empty<CommChargeChanges>();
        public IEnumerable<CommChargeExtension> CommChargeExtensions { get; set; } = Enumerable.Empty<CommChargeExtension>();
        public RmUnitTotalInformationResponseDTO()
        {
        }
    }
}
