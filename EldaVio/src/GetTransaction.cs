/*
 * Defines the request and response shapes for paged list queries. A request carries the rows per
 * page, the page index starting at 1, and an obsolete filter list. A response either copies its
 * counts, page number and rows from a PagedResult, or takes a plain sequence and fills in only the
 * counts that are still unset.
 */
namespace EldaVio;

public class FilterInfo
{
    public FilterType FilterType { get; set; }
    public bool IsEnabled { get; set; }
    public string FilterValue { get; set; }
}

public class GetRequestBaseDTO
{
    [Obsolete]
    public IEnumerable<FilterInfo> FilterList { get; set; } = [];

    /// <summary>
    /// Defaults to int.MaxValue, so a request that leaves it unset puts no practical limit on rows
    /// per page.
    /// </summary>
    public int PageRowCount { get; set; } = int.MaxValue;

    public int PageIndex { get; set; } = 1;
}

public class GetResponseBaseDTO<T>
{
    public int TotalCount { get; set; }

    public int FilteredResultCount { get; set; }

    public void SetPagingResult(PagedResult<T> pagingResult)
    {
        // A TotalCount already above zero is kept; otherwise the filtered count from the paged
        // result stands in for it.
        TotalCount = TotalCount > 0 ? TotalCount : pagingResult.FilteredResultCount;
        FilteredResultCount = pagingResult.FilteredResultCount;
        TotalPageCount = pagingResult.TotalPageCount;
        PageIndex = pagingResult.PageIndex;
        DataList = pagingResult.PagedList;
    }

    public void SetDataList(IEnumerable<T> dataList, int totalDataCount)
    {
        // Unlike the overload below, the given total replaces any TotalCount already set.
        TotalCount = totalDataCount;
        // Only values not yet set are filled: with FilteredResultCount 0 and 25 items it becomes
        // 25, and TotalPageCount 0 becomes 1.
        FilteredResultCount = FilteredResultCount > 0 ? FilteredResultCount : dataList.Count();
        TotalPageCount = TotalPageCount > 0 ? TotalPageCount : 1;
        PageIndex = PageIndex > 0 ? PageIndex : 1;
        DataList = dataList;
    }

    public void SetDataList(IEnumerable<T> dataList)
    {
        TotalCount = TotalCount > 0 ? TotalCount : dataList.Count();
        FilteredResultCount = FilteredResultCount > 0 ? FilteredResultCount : dataList.Count();
        TotalPageCount = TotalPageCount > 0 ? TotalPageCount : 1;
        PageIndex = PageIndex > 0 ? PageIndex : 1;
        DataList = dataList;
    }

    public int TotalPageCount { get; set; } = 1;
    public int PageIndex { get; set; } = 1;
    public IEnumerable<T> DataList { get; set; } = [];
}
