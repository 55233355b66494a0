/*
 * Note update request naming a MaintenanceKey, MngNoteIndex and MngNote, all nullable strings.
 */
namespace PellaRen;

public class HisSuyonggaMaintenanceDetailSetRequestDTO 
{
    public string? MaintenanceKey { get; set; }
    public string? MngNoteIndex { get; set; }
    public string? MngNote { get; set; }
}
