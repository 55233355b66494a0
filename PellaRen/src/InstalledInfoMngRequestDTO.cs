/*
 * Requests installed-info data for the record keyed by SuyPkMain.
 */
using EldaVio;

namespace PellaRen
{
    public class InstalledInfoMngRequestDTO : GetRequestBaseDTO
    {
        public string SuyPkMain { get; set; }
    }
}
