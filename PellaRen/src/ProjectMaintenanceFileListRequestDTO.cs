/*
 * Plain file search parameters: a search type with both a text value and an integer value.
 */
using LanvoRix;
using EldaVio;

namespace PellaRen;

public class ProjectMaintenanceFileListRequestDTO
{
    public FileSearchType FileSearchType { get; set; }
    public string SearchText { get; set; }
    public int SearchInt { get; set; }
}
