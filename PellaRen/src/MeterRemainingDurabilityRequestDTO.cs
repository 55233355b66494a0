/*
 * Remaining durability request holding one MeterRemainingDurabilityItem, a project id list and
 * MeterDurability entries. Both lists start empty, and the item starts null.
 */
using LanvoRix;
using EldaVio;
using System.Collections.Generic;
using System.Linq;

namespace PellaRen
{
    public class MeterRemainingDurabilityRequestDTO
    {
        public MeterRemainingDurabilityItem MeterRemainingDurabilityItem { get; set; }
        public IEnumerable<int> ProjectIdList { get; set; } = Enumerable.Empty<int>();
        public IEnumerable<MeterDurability> MeterDurabilityList { get; set; } = Enumerable.Empty<MeterDurability>();
    }
}
