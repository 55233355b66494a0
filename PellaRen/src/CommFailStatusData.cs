/*
 * One failure row made only of strings, none of which has a default value.
 */
namespace PellaRen;

public class CommFailStatusData
{
    public string SuyPk2 { get; set; }
    public string SuyName { get; set; }
    public string RmUnitInformation { get; set; }
    public string FailContent { get; set; }
}
