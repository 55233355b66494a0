/*
 * Records one recall of a remote unit. The record links the recall to unit and maintenance keys
 * and holds a recall flag, a status, two dates, a location and notes.
 */
using LanvoRix;

namespace PellaRen;

[Table("WTIHIS_RM_UNIT_RECALL_TB")]
public class HisRmUnitRecall : BaseDml
{
    /// <summary>
    /// RecallId is an int, while RecallKey, RmUnitKey and RmMaintenanceKey are strings.
    /// </summary>
    [Column("RECALL_ID")] public int RecallId { get; set; }

    [Column("RECALL_KEY")] public string? RecallKey { get; set; }

    [Column("RM_UNIT_KEY")] public string? RmUnitKey { get; set; }

    [Column("RM_MAINTENANCE_KEY")] public string? RmMaintenanceKey { get; set; }

    [Column("IS_RM_UNIT_RECALL")] public IsRmUnitRecall IsRmUnitRecall { get; set; }

    [Column("RECALL_STTUS")] public RecallStatus RecallStatus { get; set; }

    /// <summary>
    /// Both dates are plain strings and may be null, so no format or order between them is checked
    /// here.
    /// </summary>
    [Column("UNCONFIRMED_DATE")] public string? UnconfirmedDate { get; set; }

    [Column("CONFIRMED_DATE")] public string? ConfirmedDate { get; set; }

    [Column("RECALL_LOCATION")] public string? RecallLocation { get; set; }

    [Column("RECALL_LOCATION_NOTE")] public string? RecallLocationNote { get; set; }

    [Column("NOTE")] public string? Note { get; set; }
}
