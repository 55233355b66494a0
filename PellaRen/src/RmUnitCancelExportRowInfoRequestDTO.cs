/*
 * Adds only a CancelExportKey string to GetRequestBaseDTO.
 */
using EldaVio;

namespace PellaRen;

public class RmUnitCancelExportRowInfoRequestDTO : GetRequestBaseDTO
{
    public string CancelExportKey { get; set; }
}
