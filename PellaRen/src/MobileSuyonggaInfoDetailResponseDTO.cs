/*
 * Detail view of one Suyongga that bundles build status, the latest memo and charge, RmUnit user,
 * district, meter unit, RmUnit and AS board info, plus two file lists. None of its members has a
 * default, so the objects and file lists are null until set.
 */
using LanvoRix;
using System.Collections.Generic;

namespace PellaRen
{
    public class MobileSuyonggaInfoDetailResponseDTO
    {
        public BuildStatus BuildStatus { get; set; }

        public string RecentMemo { get; set; }

        /// <summary>
        /// Kept as a string rather than a DateTime, while the paired charge value is nullable.
        /// </summary>
        public string LastChargeDateTime { get; set; }

        public double? LastChargeGumchimValue { get; set; }

        public MobileUserBasicInfo RmUnitUserInfo { get; set; }

        public MobileSuyonggaInfo MobileSuyonggaInfo { get; set; }

        public MobileDistrictInfo MobileDistrictInfo { get; set; }

        public MobileMeterUnitInfo MobileMeterUnitInfo { get; set; }

        public MobileRmUnitInfo MobileRmUnitInfo { get; set; }

        public MobileAsBoardInfo MobileAsBoardInfo { get; set; }

        public IEnumerable<FileDataInfo> RmUnitFileDataInfoList { get; set; }

        public IEnumerable<FileDataInfo> MeterUnitFileDataInfoList { get; set; }

    }
}
