using LanvoRix;

namespace PellaRen;

/// <summary>
/// Extends the install result with the fields that are needed when a job is added from an install.
/// </summary>
public class MeterUnitInstallInfo : MeterUnitInstallResult
{
    public int WorkAddProjectId { get; set; }

    public int WorkAddCompanyId { get; set; }

    public string WorkAddWorkDivisionCode { get; set; }

    public string WorkAddWorkReasonCode { get; set; }

    /// <summary>
    /// Defaults to NONE rather than the enum's zero value, so an unset type can be told
    /// apart.
    /// </summary>
    public MngType WorkAddMngType { get; set; } = MngType.NONE;

    public MngRst MngRst { get; set; }

    public string MngNoteIndex { get; set; }

    public string MngNote { get; set; }

    public string MeterModelCode { get; set; }

    public string BarCodeValue { get; set; }

    public int MeterUserSeqId { get; set; }
}
