/*
 * Event data handing a RunResult to handlers, replaceable after construction.
 */
namespace LanvoRix
{
    public class RunResultEventArgs : EventArgs
    {
        public RunResultEventArgs(RunResult runResult)
        {
            RunResult = runResult;
        }

        public RunResult RunResult { get; set; }
    }
}
