/*
 * One RM unit search result: key, company, display, IspCommType and protocol types, ImeiUuid and
 * error details.
 */
using LanvoRix;

namespace PellaRen
{
    public class InstallManagementRmUnitSearchResponseDTO
    {
        public string RmUnitKey { get; set; }
        public string CompanyName { get; set; }
        public DisplayType DisplayType { get; set; }
        public IspCommType IspCommType { get; set; }
        public ProtocolType ProtocolType { get; set; }
        public string ImeiUuid { get; set; }


        /// <summary>
        /// A reference left null unless whatever fills this result sets it.
        /// </summary>
        public RmUnitInstallSearchErrorDetails ErrorDetails { get; set; }
    }
}
