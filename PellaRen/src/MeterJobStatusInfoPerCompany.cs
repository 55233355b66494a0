/*
 * Pairs a company's project mapping with its per-type meter job counts; the list defaults to an
 * empty sequence.
 */
using EldaVio;
using System.Collections.Generic;
using System.Linq;

namespace PellaRen
{
    public class MeterJobStatusInfoPerCompany
    {
        public HisProjectCompanyMap HisProjectCompanyMap { get; set; }
        public IEnumerable<MeterJobMngTypeStatusInfo> MeterJobStatusList { get; set; } = Enumerable.Empty<MeterJobMngTypeStatusInfo>();
    }
}
