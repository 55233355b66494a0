/*
 * Install basic info for an RM unit: Suyongga, meter unit, build status, company name, install
 * info and AS board info, plus file and test lists. MeterUnitFileDataInfoList and
 * InstallCompletionInfoErrorTypeList are nullable with no initializer. The other two lists start
 * as empty sequences. Its members match the AS info response member for member.
 */
using LanvoRix;

namespace PellaRen
{
    public class MobileRemoteProjectRmUnitInstallBasicInfoResponseDTO
    {
        public MobileSuyonggaInfo MobileSuyonggaInfo { get; set; }

        public MobileMeterUnitInfo MobileMeterUnitInfo { get; set; }

        public BuildStatus BuildStatus { get; set; }

        public string ProjectCompanyName { get; set; }

        public RmUnitInstallInfo RmUnitInstallInfo { get; set; }

        public MobileAsBoardInfo MobileAsBoardInfo { get; set; }

        public IEnumerable<FileDataInfo>? MeterUnitFileDataInfoList { get; set; }

        public IEnumerable<InstallCompletionInfoErrorType>? InstallCompletionInfoErrorTypeList { get; set; }

        public IEnumerable<CommunicationTestResult> CommunicationTestResultList { get; set; } = Enumerable.Empty<CommunicationTestResult>();

        /// <summary>
        /// 시설물 전경사진, 공사후사진, 필도
        /// </summary>
        public IEnumerable<FileDataInfo> FileDataInfoList { get; set; } = Enumerable.Empty<FileDataInfo>();//시설물 전경사진
    }
}
