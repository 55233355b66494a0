/*
 * Declares an asynchronous contract for writing one log message string.
 */
using System.Threading.Tasks;

namespace FenteTro.Logger
{
    public interface ILogManager
    {
        public Task WriteLogAsync(string message);
    }
}
