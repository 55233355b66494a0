/*
 * Declares parameterless Start and Stop operations for a service to implement.
 */
namespace FenteTro.Scheduler
{
    public interface IApiService
    {
        public void Start();
        public void Stop();
    }
}
