/*
 * Records a sudden drop for one project-company mapping at a given day and hour. The record holds
 * the drop type, a start day, a continue count, four item values and an alarm message.
 */
using LanvoRix;

namespace PellaRen;

[Table("WTV01HH_PROJECT_COMPANY_SUDDEN_DROP")]
public class HourlyProjectCompanySuddendDrop : BaseHis
{
    [Column("BASE_DAY")] public string?              BaseDay           { get; set; }
    [Column("BASE_HOUR")] public string?             BaseHour          { get; set; }
    [Column("PROJECT_COMPANY_MAP_ID")] public int    ProjectCompanyMapId    { get; set; }
    [Column("SUDDEN_DROP_TYPE")] public SuddenDropType SuddenDropType { get; set; }
    [Column("START_DAY")] public string?             StartDay          { get; set; }
    [Column("CONTINUE_CNT")] public int              ContinueCount     { get; set; }
    /// <summary>
    /// The four item values are nullable and unnamed. Nothing here says which of them a given
    /// SuddenDropType fills.
    /// </summary>
    [Column("ITEM_VALUE1")] public double?           ItemVlu1          { get; set; }
    [Column("ITEM_VALUE2")] public double?           ItemVlu2          { get; set; }
    [Column("ITEM_VALUE3")] public double?           ItemVlu3          { get; set; }
    [Column("ITEM_VALUE4")] public double?           ItemVlu4          { get; set; }

    [Column("ALARM_MESSAGE")] public string? AlarmMessage { get; set; }

    /// <summary>
    /// Has no Column attribute, so it is set by calling code and may stay null.
    /// </summary>
    public HisProjectCompanyMap? HisProjectCompanyMap { get; set; }
}
