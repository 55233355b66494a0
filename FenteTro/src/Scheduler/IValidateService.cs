/*
 * Declares a single validation check that reports its outcome as a boolean.
 */
namespace FenteTro.Scheduler
{
    public interface IValidateService
    {
        public bool Validation();        
    }

}
