/*
 * Set request over string keys that adds an IsRmUnitRecall value and two strings,
 * RmUnitRecallLocation and its note, both null by default.
 */
using LanvoRix;

namespace PellaRen
{
    public class RmUnitRecallSetRequestDTO : EldaVio.SetRequestBaseDTO<string>
    {
        public IsRmUnitRecall IsRmUnitRecall { get; set; }
        public string RmUnitRecallLocation { get; set; }
        public string RmUnitRecallLocationNote { get; set; }
        public RmUnitRecallSetRequestDTO()
        {
        }
    }
}
