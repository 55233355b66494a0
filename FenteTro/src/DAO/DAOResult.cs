using Microsoft.Extensions.Logging;

using System.ComponentModel.DataAnnotations;
using System.Diagnostics;
using System.Text;

using LanvoRix;
using FenteTro.BackEndService;
using FenteTro.Common.Const;

namespace FenteTro.DAO
{
    /// <summary>
    /// Times one data access call from construction until Finish, then logs the result with its
    /// duration and status.
    /// </summary>
    public class DAOResult<T>
    {
        /// <summary>
        /// Setting an error also marks the status as Fail, so assigning Error is enough to report a
        /// failure.
        /// </summary>
        public Exception Error { set { this.DAOStatus = DAOStatus.Fail; _error = value; }  get { return _error; } }
        private Exception? _error { get; set; } = null;
        public DAOStatus DAOStatus { get; set; } = DAOStatus.Success;
        public string Message { get { return _error?.Message ?? ""; } }
        public StringBuilder LogBuilder { get; } = new StringBuilder();
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public long ElapsedMilliseconds { get; set; }
        public T? ResponseData { get; set; }

        private Stopwatch Stopwatch { get; set; }
        private bool IsFinished { get; set; } = false;
        private ILogger Logger { get; set; }
        public DAOResult(ILogger logger)
        {
            StartDate = DateTime.Now;
            Stopwatch = new Stopwatch();
            Stopwatch.Start();
            this.Logger = logger;
        }

        // 이중 호출 방지 메소드
        public DAOResult<T> Finish()
        {
            // Only the first call times and logs; later calls return at once, so the log is
            // written once.
            if (IsFinished)
            {
                return this;
            }
            IsFinished = true;
            bool isTrace = this.Logger != null && this.Logger.IsEnabled(LogLevel.Trace);

            if (Stopwatch.IsRunning)
            {
                EndDate = DateTime.Now;
                if (Stopwatch.IsRunning)
                {
                    Stopwatch.Stop();
                }
                ElapsedMilliseconds = Stopwatch.ElapsedMilliseconds;
            }
            LogBuilder.AppendLine($"DAOResult.Finish[{typeof(T)}]:Time:({StartDate:HH:mm:ss}~{EndDate:HH:mm:ss}){ElapsedMilliseconds}ms");

            // A null ResponseData never passes this type test, so the null branch inside never
            // runs; only non-null collections are counted.
            if (this.ResponseData is System.Collections.IEnumerable)
            {
                if (ResponseData == null)
                {
                    ResponseData = Activator.CreateInstance<T>();
                }

                System.Collections.IEnumerable? lst = (System.Collections.IEnumerable?)(object?)ResponseData;
                // Count() on a non-generic IEnumerable comes from a helper not shown here; it adds
                // the item count to the log line.
                LogBuilder.AppendLine($",cnt={lst?.Count()}");
            }

            // The status and message are written only at Trace level or on failure.
            if (isTrace || DAOStatus == DAOStatus.Fail)
            {
                LogBuilder.AppendLine(GetContentString());
            }

            if (this.Logger != null)
            {
                if (DAOStatus == DAOStatus.Fail)
                    this.Logger.LogError(LogBuilder.ToString());
                else
                    this.Logger.LogInformation(LogBuilder.ToString());
            }

            return this;
        }

        public DAOResult<T> Finish(T t)
        {
            // A null argument keeps any ResponseData already set instead of clearing it.
            if (t != null)
            {
                ResponseData = t;
            }

            return Finish();
        }

        public string GetContentString()
        {
            StringBuilder sbLog = new StringBuilder();
            sbLog.Append($"DAOStatus({DAOStatus}),");
            sbLog.Append($"Message({Message})");

            return sbLog.ToString();
        }
        public override string ToString()
        {
            return $"ResponseData:{ResponseData}";
        }
    }
}
