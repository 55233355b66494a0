/*
 * Looks up an RM unit for install management by a search type and the value to match.
 */
using LanvoRix;
using EldaVio;

namespace PellaRen
{
    public class InstallManagementRmUnitSearchRequestDTO : GetRequestBaseDTO
    {
        public RmUnitSearchType RmUnitSearchType { get; set; }
        public string RmUnitSearchValue { get; set; }
    }
}
