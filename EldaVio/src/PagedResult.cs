/*
 * Carries a list of items plus the counts and page numbers that GetResponseBaseDTO.SetPagingResult
 * copies, all zero by default.
 */
namespace EldaVio;

public class PagedResult<T>
{
    public List<T> PagedList { get; set; } = [];
    public int TotalCount { get; set; } = 0;
    public int FilteredResultCount { get; set; } = 0;
    public int PageIndex { get; set; } = 0;
    public int TotalPageCount { get; set; } = 0;
}
