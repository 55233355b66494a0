using LanvoRix;

namespace PellaRen
{
    /// <summary>
    /// Everything the app shows for one meter job: project, company, customer, meter, remote unit,
    /// install result, status and thumbnails.
    /// </summary>
    public class MeterJobInfoResponseDTO
    {
        public MobileProjectInfo ProjectInfo { get; set; }

        public MobileCompanyInfo CompanyInfo { get; set; }

        public MobileMeterSuyonggaMap MeterSuyonggaMap { get; set; }

        public MobileSuyonggaInfo SuyonggaInfo { get; set; }

        public MobileDistrictInfo DistrictInfo { get; set; }

        public MobileMeterUnitInfo MeterUnitInfo { get; set; }

        public MobileRmUnitInfo RmUnitInfo { get; set; }

        public MeterUnitInstallResult MeterUnitInstallResult { get; set; }

        /// <summary>
        /// Defaults to BuildStatus.NONE, so a job with no build status set reads as NONE rather
        /// than an undefined enum value.
        /// </summary>
        public BuildStatus BuildStatus { get; set; } = BuildStatus.NONE;

        public MobileMaintenanceInfo MobileMaintenanceInfo { get; set; }

        /// <summary>
        /// The three thumbnail fields are nullable; a job with no stored image leaves them null.
        /// </summary>
        public HisSuyonggaMaintenanceThumb? HisSuyonggaMaintenanceThumb { get; set; }

        public HisSuyonggaMaintenanceThumb? RmHisSuyonggaMaintenanceThumb { get; set; }

        public HisSuyonggaMaintenanceThumb? MeterHisSuyonggaMaintenanceThumb { get; set; }

        //이전 GUMCHIM 기준일자, 미터지침, 사용량 정보 표시
        public string? BeforeMonthGumchimDt { get; set; }
        /// <summary>
        /// Nullable, so a missing previous reading stays apart from a real reading of zero.
        /// </summary>
        public double? BeforeMonthMeterValue { get; set; }
        public double? BeforeMonthUsagedValue { get; set; }

        /// <summary>
        /// The three IsCanInstallWith flags tell the app which mismatch or skipped test may still
        /// be allowed at install.
        /// </summary>
        public bool IsCanInstallWithDisplayTypeMismatch { get; set; }//표시형식 불일치

        public bool IsCanInstallWithCommTestSkip { get; set; }//통신시험 스킵

        public bool IsCanInstallWithSerialNoMismatch { get; set; }//일련번호 불일치

        public MobileAsBoardInfo? MobileAsBoardInfo { get; set; }
    }
}
