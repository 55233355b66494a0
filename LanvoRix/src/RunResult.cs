/*
 * Outcome of an operation: a success flag, reason text, an optional exception, and result and
 * error codes with display text. One constructor takes a bool and derives the codes from it; the
 * other takes the codes and derives the bool from them.
 */
namespace LanvoRix
{
    public class RunResult
    {
        public RunResult(bool isSuccess = true, string reason = null, Exception exception = null)
        {
            IsSuccess = isSuccess;
            Reason = reason;

            // A success result keeps no exception even when one is passed. A failure gets ERROR
            // codes and the display name of the ERROR error code.
            if (IsSuccess)
            {
                ResultCode = ResultCode.SUCCESS;
                ResultErrorCode = ResultErrorCode.NONE;
                ResultErrorCodeDisplay = null;
            }
            else
            {
                ResultCode = ResultCode.ERROR;
                ResultErrorCode = ResultErrorCode.ERROR;
                ResultErrorCodeDisplay = ResultErrorCode.GetDisplayAttributeInfo(DisplayAttrType.NAME);
                
                ExceptionObject = exception;
            }
        }

        public RunResult(ResultCode resultCode, ResultErrorCode resultErrorCode, string reason = null, Exception exception = null)
        {
            ResultCode = resultCode;
            ResultErrorCode = resultErrorCode;
            ResultErrorCodeDisplay = ResultErrorCode.GetDisplayAttributeInfo(DisplayAttrType.NAME);
            Reason = reason;
            ExceptionObject = exception;

            // Both SUCCESS and SUCCESS_PARTIAL count as success; every other code, such as ERROR,
            // makes IsSuccess false.
            if (ResultCode == ResultCode.SUCCESS || ResultCode == ResultCode.SUCCESS_PARTIAL)
            {
                IsSuccess = true;
            }
            else
            {
                IsSuccess = false;
            }
        }

        public void Deconstruct(out bool isSuccess, out string reason) =>
            (isSuccess, reason) = (IsSuccess, Reason);

        /// <summary>
        /// Builds a new default success result on each read, so callers never share an instance.
        /// </summary>
        public static RunResult Success => new RunResult();
        public bool IsSuccess { get; init; }
        public string Reason { get; init; }
        public Exception ExceptionObject { get; init; }

        public ResultCode ResultCode { get; init; }
        public ResultErrorCode ResultErrorCode { get; init; }

        /// <summary>
        /// Neither constructor sets this, so it stays null unless assigned.
        /// </summary>
        public string ResultCodeDisplay { get; set; }
        public string ResultErrorCodeDisplay { get; set; }
        
        public string ErrorLog { get; set; }

        public override string ToString()
        {
            return $"IsSuccess: {IsSuccess} / ResultCode: {ResultCode} / ResultErrorCode: {ResultErrorCode} / Reason: {Reason} / ExceptionObject: {ExceptionObject}";
        }
    }
}
