/*
 * Declares how a Microsoft.Extensions.Logging logger is handed to an implementer.
 */
using Microsoft.Extensions.Logging;

namespace FenteTro.Scheduler
{
    public interface IManager
    {
        public void SetLogger(ILogger logger);
    }
}
