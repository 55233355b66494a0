/*
 * Request to record an RM unit recall, with recall state, location and a location note.
 */
using LanvoRix;

namespace PellaRen
{
    public class MobileRmUnitRecallSetRequestDTO
    { 
        public string RmUnitKey { get; set; }

        public IsRmUnitRecall IsRmUnitRecall { get; set; }

        public string RmUnitRecallLocation { get; set; }

        public string RmUnitRecallLocationNote { get; set; }
    }
}
