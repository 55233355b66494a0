/*
 * Bundles a query's RunResult with a message object and an untyped payload, all fixed at
 * construction. Deconstruct returns them in that same order, so callers can write var (result,
 * msg, data) = dto.
 */
namespace LanvoRix
{
    public class DataQueryDtoResult
    {
        public DataQueryDtoResult(RunResult queryResult, CommonDtoMessage dtoMessage, object dtoDataObject)
            => (QueryResult, DtoMessage, DtoDataObject) = (queryResult, dtoMessage, dtoDataObject);

        public void Deconstruct(
            out RunResult queryResult,
            out CommonDtoMessage dtoMessage,
            out object dtoDataObject)
        {
            queryResult = QueryResult;
            dtoMessage = DtoMessage;
            dtoDataObject = DtoDataObject;
        }

        public RunResult QueryResult { get; init; }
        public CommonDtoMessage DtoMessage { get; init; }
        public object DtoDataObject { get; init; }

        public override string ToString()
        {
            return $"QueryResult: {QueryResult} / DtoMessage: {DtoMessage} / DtoDataObject: {DtoDataObject}";
        }
    }
}
