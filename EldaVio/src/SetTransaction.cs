/*
 * Defines request and response shapes for write operations, in batch and single-item forms. Batch
 * responses report success and fail counts together with the matching item lists. The single
 * request's Data is marked required, so every object initializer must set it.
 */
namespace EldaVio;

public class SetRequestBaseDTO<T>
{

    public SetType SetType { get; set; }
    public bool AllSuccess { get; set; } = false;


    public bool ContainsData { get; set; }
    public IEnumerable<T> DataList { get; set; } = [];
}

public class SetRequestSingleBaseDto<T>
{
    public SetType SetType { get; set; }

    public required T Data { get; set; }

    public bool ContainsData { get; set; }
}

public class SetResponseBaseDTO<T>
{
    public int SuccessCount { get; set; } = 0;
    public int FailCount { get; set; } = 0;
    public IEnumerable<T> SuccessList { get; set; } = [];
    public IEnumerable<T> FailList { get; set; } = [];

}

public class SetResponseSingleBaseDto<T>
{
    public bool IsSuccess { get; set; } = false;
    public T? Data { get; set; }
}
