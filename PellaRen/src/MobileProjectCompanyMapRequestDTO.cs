/*
 * Project search by ProjectSearchType and progress statuses; the status list defaults to an empty
 * sequence.
 */
using LanvoRix;
using System.Collections.Generic;
using System.Linq;

namespace PellaRen
{
    public class MobileProjectCompanyMapRequestDTO
    {

        public ProjectSearchType ProjectSearchType { get; set; }

        public IEnumerable<ProgressStatus> ProgressStatusList { get; set; } = Enumerable.Empty<ProgressStatus>();
    }
}
