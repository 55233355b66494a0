/*
 * Typed query outcome: a RunResult, result data of type T and an error log string, all set once
 * through the constructor. Deconstruct returns them in constructor order, so callers can write var
 * (result, data, log) = query.
 */
namespace LanvoRix
{
    public class DataQueryResult<T>
    {
        public DataQueryResult(RunResult queryResult, T resultData, string errorLog)
            => (QueryResult, ResultData, ErrorLog) = (queryResult, resultData, errorLog);

        public void Deconstruct(
            out RunResult queryResult,
            out T resultData,
            out string errorLog)
        {
            queryResult = QueryResult;
            resultData = ResultData;
            errorLog = ErrorLog;
        }

        public RunResult QueryResult { get; init; }
        public T ResultData { get; init; }
        public string ErrorLog { get; init; }

        public override string ToString()
        {
            return $"QueryResult: {QueryResult} / ResultData: {ResultData} / ErrorLog: {ErrorLog}";
        }
    }
}
