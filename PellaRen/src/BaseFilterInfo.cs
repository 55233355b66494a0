/*
 * Base type for filters, holding only a query filter group type.
 */
using LanvoRix;

namespace PellaRen;

public class BaseFilterInfo
{
    public QueryFilterGroupType QueryFilterGroupType { get; set; }
}
