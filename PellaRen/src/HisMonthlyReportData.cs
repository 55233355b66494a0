/*
 * Stores one monthly report row per unit. It keeps original and final meter and usage values, the
 * kind of usage value stored, a meter status, and counts of data and communication.
 */
using LanvoRix;

namespace PellaRen;

[Table("WTV01MM_REPORT_DATA")]
public class HisMonthlyReportData : BaseHis
{
    [Column("BASE_DT")] public string? BaseDt { get; set; }
    [Column("SUY_PK_RM")] public string? SuyPkRm { get; set; }
    [Column("BASE_START_DT")] public string? BaseStartDt { get; set; }
    [Column("BASE_END_DT")] public string? BaseEndDt { get; set; }
    [Column("COMM_KEY")] public string? CommKey { get; set; }
    /// <summary>
    /// The original meter and usage values are kept beside the final ones, so both remain available
    /// after any change to the final values.
    /// </summary>
    [Column("ORG_METER_VALUE")] public double? OrgMeterValue { get; set; }
    [Column("ORG_USAGED_VALUE")] public double? OrgUsagedValue { get; set; }
    [Column("METER_VALUE")] public double? MeterValue { get; set; }
    [Column("USAGED_VALUE")] public double? UsagedValue { get; set; }
    [Column("USAGED_VALUE_TYPE")] public UsagedValueType UsagedValueType { get; set; }
    [Column("METER_STTUS")] public int MeterStatus { get; set; }
    /// <summary>
    /// Nothing here relates the three data counts or the two communication counts. A caller
    /// computing a ratio from TotalDataCount or TotalCommCount must handle a total of zero.
    /// </summary>
    [Column("TOTAL_DATA_COUNT")] public int TotalDataCount { get; set; }
    [Column("DATA_COUNT")] public int DataCount { get; set; }
    [Column("INVALID_DATA_COUNT")] public int InvalidDataCount { get; set; }
    [Column("TOTAL_COMM_COUNT")] public int TotalCommCount { get; set; }
    [Column("COMM_COUNT")] public int CommCount { get; set; }
}
