/*
 * Maps one row of the WTIRM_UNIT_INSTALL_RESULT_TB table onto properties through the Table and
 * Column attributes, with further shared columns coming from BaseDml. For one unit installation,
 * the record keeps pairs of values side by side: a before and a current unit key, original and
 * last coordinates and addresses, and a before and a current build status. It also carries
 * mismatch flags and the summary and detailed messages of the registration and test steps. The
 * class has no logic of its own, so code outside it sets and reads every value through these
 * mapped properties.
 */
using LanvoRix;

namespace PellaRen;

[Table("WTIRM_UNIT_INSTALL_RESULT_TB")]
public class RmUnitInstallResult : BaseDml
{
    /// <summary>
    /// The integer identifier and the string key on the next line are two separate columns.
    /// </summary>
    [Column("RM_UNIT_INSTALL_RESULT_ID")] public int RmUnitInstallResultId { get; set; }
    [Column("RM_UNIT_INSTALL_RESULT_KEY")] public string? RmUnitInstallResultKey { get; set; }
    [Column("MAINTENANCE_KEY")] public string? MaintenanceKey { get; set; }

    [Column("SUY_PK_MAIN")] public string? SuyPkMain { get; set; }
    [Column("RM_UNIT_KEY")] public string? RmUnitKey { get; set; }
    [Column("BEFORE_RM_UNIT_KEY")] public string? BeforeRmUnitKey { get; set; }

    /// <summary>
    /// The two mismatch results use the MisMatchType enum, while the Env...Yn columns at the end
    /// store plain booleans for the same two checks.
    /// </summary>
    [Column("DISPLAY_TYPE_MISMATCH")] public MisMatchType DisplayTypeMisMatch { get; set; }
    [Column("WORK_DISPLAY_TYPE")] public DisplayType WorkDisplayType { get; set; }
    [Column("WORK_ORDER")] public string? WorkOrder { get; set; }
    [Column("INSTALL_DISPLAY_TYPE")] public DisplayType InstallDisplayType { get; set; }

    [Column("METER_SERIAL_NO_MISMATCH")] public MisMatchType MeterSerialNoMisMatch { get; set; }

    [Column("RCV_TOTAL_DATA")] public string? RcvTotalData { get; set; }
    [Column("METER_DT")] public string? MeterDt { get; set; }
    [Column("RCV_DT")] public string? RcvDt { get; set; }

    [Column("TEST_DT")] public string? TestDt { get; set; }
    /// <summary>
    /// Both readings are nullable, so an absent value stays null instead of becoming zero.
    /// </summary>
    [Column("TEST_RESULT_METER_VALUE")] public double? TestResultMeterValue { get; set; }
    [Column("INPUT_METER_VALUE")] public double? InputMeterValue { get; set; }

    [Column("SUY_METER_SERIAL_NO")] public string? SuyMeterSerialNo { get; set; }
    [Column("TEST_METER_SERIAL_NO")] public string? TestMeterSerialNo { get; set; }

    /// <summary>
    /// Each Ori field pairs with the Last field of the same name, giving an earlier and a later
    /// coordinate or address, and all of them are nullable.
    /// </summary>
    [Column("ORI_GIS_X")] public double? OriGisX { get; set; }
    [Column("ORI_GIS_Y")] public double? OriGisY { get; set; }
    [Column("LAST_GIS_X")] public double? LastGisX { get; set; }
    [Column("LAST_GIS_Y")] public double? LastGisY { get; set; }
    [Column("ORI_SUY_ADDR1")] public string? OriSuyAddr1 { get; set; }
    [Column("ORI_SUY_ADDR2")] public string? OriSuyAddr2 { get; set; }
    [Column("LAST_SUY_ADDR1")] public string? LastSuyAddr1 { get; set; }
    [Column("LAST_SUY_ADDR2")] public string? LastSuyAddr2 { get; set; }

    [Column("BUILD_STTUS")] public BuildStatus BuildStatus { get; set; }
    [Column("BEFORE_BUILD_STTUS")] public BuildStatus BeforeBuildStatus { get; set; }

    [Column("UNREGISTERED_RM_UNIT_YN")] public bool UnregisteredRmUnitYn { get; set; }
    [Column("INSTALLED_RM_UNIT_YN")] public bool InstalledRmUnitYn { get; set; }
    [Column("INSTALLED_RM_UNIT_SUY_PK_MAIN")] public string? InstalledRmUnitSuyPkMain { get; set; }
    [Column("RM_REGISTER_OTHER_ERROR_YN")] public bool RmRegisterOtherErrorYn { get; set; }
    [Column("RM_REGISTER_SUMMARY_MESSAGE")] public string? RmRegisterSummaryMessage { get; set; }
    [Column("RM_REGISTER_DETAILED_MESSAGE")] public string? RmRegisterDetailedMessage { get; set; }

    [Column("RM_TEST_RESULT")] public RmUnitTestResult RmUnitTestResult { get; set; }
    [Column("RM_TEST_SUMMARY_MESSAGE")] public string? RmTestSummaryMessage { get; set; }
    [Column("RM_TEST_DETAILED_MESSAGE")] public string? RmTestDetailedMessage { get; set; }

    [Column("ENV_DISPLAY_TYPE_MISMATCH_YN")] public bool EnvDisplayTypeMismatchYn { get; set; }
    [Column("ENV_METER_SERIAL_NO_MISMATCH_YN")] public bool EnvMeterSerialNoMismatchYn { get; set; }
}
