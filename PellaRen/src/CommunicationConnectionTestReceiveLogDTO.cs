/*
 * Requests receive logs for one RmUnitKey and returns CommTestReceiveLog entries plus send and
 * receive counts.
 */
using LanvoRix;
using EldaVio;

/*
 * [통신 > 통신품질평가]
 */

namespace PellaRen;
    public class CommunicationConnectionTestReceiveLogRequestDTO : GetRequestBaseDTO
    {
        public string? RmUnitKey { get; set; } = null;
    }

    public class CommunicationConnectionTestReceiveLogResponseDTO : GetResponseBaseDTO<CommTestReceiveLog?>
    {
        /// <summary>
        /// Both counts stay zero until a handler sets them.
        /// </summary>
        public int SendCount { get; set; } = 0;
        public int ReceiveCount { get; set; } = 0;
    }
