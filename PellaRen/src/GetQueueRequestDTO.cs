/*
 * A request carrying one queue key string, with no base type.
 */
using LanvoRix;

namespace PellaRen
{
    public class GetQueueRequestDTO
    {

        public string QueueKey { get; set; } = null;

    }
}
