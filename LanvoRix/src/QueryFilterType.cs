/*
 * Lists 25 filter kinds, NONE = 0 through ALL = 24, numbered by declaration order, so inserting a
 * member shifts every later value.
 */
using System.ComponentModel.DataAnnotations;

namespace LanvoRix;

public enum QueryFilterType
{
    [Display(Name = "네", GroupName = "RELEASE", Prompt = "", Description = "네")]
    NONE,
    /// <summary>
    /// Only NONE carries a Display attribute; KEYWORD through ALL have none.
    /// </summary>
    KEYWORD,
    DATETIME,
    KEYWORD_AUTHOR,
    KEYWORD_CONTENTS,
    WORKBOARD_ITEM_TYPE,
    PERIOD,
    PERIOD_HOUR,
    PERIOD_DAY,
    PERIOD_MONTH,
    PERIOD_QUARTER,
    PERIOD_YEAR,
    RANGE,
    PROJECT,
    COMPANY,
    COMPANY_REMOTE_UNIT,
    UUID,
    ISP_TYPE,
    COMM_TYPE,
    PRICE,
    COMM_REGISTER_TYPE,
    MANUFACTURER,
    RANGE_ANALYSIS,
    CALIBER,
    ALL,
}
