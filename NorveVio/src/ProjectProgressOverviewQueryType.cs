/*
 * Bit flags select overview or detail status queries, and ALL combines both.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace NorveVio;

[Flags]
public enum ProjectProgressOverviewQueryType
{
    ByStatusOverview = 0b0000_0001,
    ByStatusDetail = 0b0000_0010,
    ALL = ByStatusOverview | ByStatusDetail
}
