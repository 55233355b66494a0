/*
 * Direct metering registration info: the Suyongga, meter unit and RmUnit details, a date range and
 * recent history. The history list defaults to an empty sequence, while the three detail objects
 * start null.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace PellaRen
{
    public class MobileGumchimManagementDirectMeteringRegistInfoResponseDTO
    {
        public MobileSuyonggaInfo MobileSuyonggaInfo { get; set; }

        public MobileMeterUnitInfo MobileMeterUnitInfo { get; set; }

        public MobileRmUnitInfo MobileRmUnitInfo { get; set; }

        public DateTime FromDateTime { get; set; }

        public DateTime ToDateTime { get; set; }

        public IEnumerable<DirectMeteringRecentHistoryData> DirectMeteringRecentHistoryList { get; set; } = Enumerable.Empty<DirectMeteringRecentHistoryData>();

    }
}
