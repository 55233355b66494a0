using EldaVio;
using FenteTro.Common.Const;
using Microsoft.Extensions.Logging;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics;
using System.Text;

namespace FenteTro.BackEndService
{
    /// <summary>
    /// Times one back end service call and logs its status, and also its request and response
    /// content depending on log level.
    /// </summary>
    public class ServiceResult
    {
        public Exception Error 
        { 
            set 
            { 
                ServiceStatus = ServiceStatus.Fail; 
                _error = value; 
            }  
            get 
            { 
                return _error; 
            }
        }
        private Exception? _error { get; set; } = null;
        public ServiceStatus ServiceStatus { get; set; } = ServiceStatus.Success;
        public string Message { get { return _error?.Message ?? ""; } }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public long ElapsedMilliseconds { get; set; }
        public DataMessage? RequestData { get; set; } = null;
        public DataMessage? ResponseData { get; set; } = null;
        public List<string> MsgList { get; set; } = new List<string>();
        /// <summary>
        /// Type shown in the log when the Information level is enabled.
        /// </summary>
        public Type TargetType = null;//무조건 T 형태으 객체 주입되어 ,디버깅과~Msg찍어내기

        private Stopwatch Stopwatch { get; set; }

        /// <summary>
        /// These static switches apply to every ServiceResult in the process.
        /// </summary>
        public static bool IsWriteRequestLog = true;
        public static bool IsWriteResponseLog = false;

        private readonly ILogger Logger;
        public ServiceResult(ILogger logger)
        {
            StartDate = DateTime.Now;
            Stopwatch = new Stopwatch();
            Stopwatch.Start();
            this.Logger = logger;
        }

        public ServiceResult(ILogger logger, DataMessage t) : this(logger)
        {
            RequestData = t;
        }

        public ServiceResult(ILogger logger, Type type) : this(logger)
        {
            TargetType = type;
        }

        public ServiceResult Finish()
        {
            // Unlike DAOResult.Finish, this has no guard against repeated calls; each call sets a
            // new EndDate and writes another log entry.
            EndDate = DateTime.Now;

            if (Stopwatch.IsRunning)
            {
                Stopwatch.Stop();
            }
            ElapsedMilliseconds = Stopwatch.ElapsedMilliseconds;

            string contentString = GetContentString();

            if (this.Logger != null)
            {
                this.Logger.LogInformation("ServiceResult:" + contentString);
            }
            
            return this;
        }

        public ServiceResult Finish(DataMessage t)
        {
            ResponseData = t;

            return Finish();
        }

        public string GetContentString()
        {
            bool isTrace = this.Logger != null && this.Logger.IsEnabled(LogLevel.Trace);
            bool isDebug = this.Logger != null && this.Logger.IsEnabled(LogLevel.Debug);
            bool isInformation = this.Logger != null && this.Logger.IsEnabled(LogLevel.Information);
            bool isError = this.Logger != null && (this.Logger.IsEnabled(LogLevel.Warning) || this.Logger.IsEnabled(LogLevel.Error));

            StringBuilder sb2 = new StringBuilder();

            sb2.Append($"ServiceStatus:{ServiceStatus}, Message:{Message}, ResponseData:{ResponseData?.ResultCode} / {ResponseData?.ResultErrorCode} / {ResponseData?.ResultErrorMessage}");
            sb2.AppendLine($" Time:({StartDate:HH:mm:ss}~{EndDate:HH:mm:ss}){ElapsedMilliseconds}ms");

            // An action whose name contains "Mobile" has its content logged even when Trace and
            // Debug are off.
            bool isMobile = RequestData?.Action.ToString().Contains("Mobile") ?? false;

            // && binds tighter than ||, so an error always logs the full decompressed request,
            // whatever IsWriteRequestLog is set to.
            if ((isTrace || isDebug || isMobile) && IsWriteRequestLog || Error != null)
            {
                sb2.AppendLine("RequestContent:" + RequestData?.DataContent?.ToDecompressUtf8String());
            }
            else
            {
                sb2.AppendLine($"RequestContent size:{RequestData?.DataContent?.Length}bytes");
            }

            // With IsWriteResponseLog false by default, the full response is logged only when
            // there is an error; otherwise only its size.
            if ((isTrace || isMobile ) && IsWriteResponseLog || Error != null)
            {
                sb2.AppendLine("ResponseContent:" + ResponseData?.DataContent?.ToDecompressUtf8String());
            }
            else
            {
                sb2.AppendLine($"ResponseContent size:{ResponseData?.DataContent?.Length}bytes");
            }


            if (isInformation)
            {
                if (this.TargetType != null) { sb2.AppendLine($"TargetType:{TargetType?.ToString()}"); }

                if (MsgList.Count > 0)
                {
                    foreach (string msg in MsgList)
                    {
                        sb2.AppendLine(msg);
                    }
                }
            }

            if (isError)
            {
                if (Error != null) { sb2.AppendLine($"ExceptionDetail : {Error?.ToString()}"); }
            }

            return sb2.ToString();
        }
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append($"ServiceStatus:{ServiceStatus}, Message:{Message}, ResponseData:{ResponseData?.ResultCode} / {ResponseData?.ResultErrorCode} / {ResponseData?.ResultErrorMessage}");
            sb.AppendLine($" Time:({StartDate:HH:mm:ss}~{EndDate:HH:mm:ss}){ElapsedMilliseconds}ms");

            return sb.ToString();
        }

    }
}
