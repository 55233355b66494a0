/*
 * Add and remove counts for a day, a week and a month, held as six int columns in one row with no
 * base class.
 */
using LanvoRix;

namespace PellaRen;

public class RmInstallChangeSummary
{
    [Column("DAY_ADD_CNT")]
    public int DayAddCnt { get; set; }
    
    [Column("DAY_REMOVE_CNT")]
    public int DayRemoveCnt { get; set; }
    
    [Column("WEEK_ADD_CNT")]
    public int WeekAddCnt { get; set; }
    
    [Column("WEEK_REMOVE_CNT")]
    public int WeekRemoveCnt { get; set; }
    
    [Column("MONTH_ADD_CNT")]
    public int MonthAddCnt { get; set; }
    
    [Column("MONTH_REMOVE_CNT")]
    public int MonthRemoveCnt { get; set; }
}
