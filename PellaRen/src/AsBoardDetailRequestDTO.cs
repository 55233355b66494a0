/*
 * Detail lookup taking AsBoardKey and MaintenanceKey, with IsIncludeAttachFiles starting false.
 */
namespace PellaRen;

public class AsBoardDetailRequestDTO
{
    public string? AsBoardKey { get; set; }
    public string? MaintenanceKey { get; set; }
    public bool IsIncludeAttachFiles { get; set; } = false;
}
